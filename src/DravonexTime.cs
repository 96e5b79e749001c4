/*
 * Smooths frame time as a rolling average of Time.deltaTime, with one slot per target frame, or 60
 * slots if no positive target is set. DeltaTime returns raw Time.deltaTime until the first average
 * exists.
 */
using UnityEngine;

public class DravonexTime : Singleton<DravonexTime> {
    float? avgFrameTime;
    int counter;
    int filled;
    float[] lastFrameTimes = new float[0];
    protected override void Init(GameObject root){
	    lastFrameTimes = new float[(Application.targetFrameRate > 0)?Application.targetFrameRate:60];
	    Update();
    }
    void Update () {
	    if(lastFrameTimes.Length < 1){
		    return;
	    }
	    counter++;
	    counter %= lastFrameTimes.Length;
	    lastFrameTimes[counter] = Time.deltaTime;
	    filled = Mathf.Min(filled + 1, lastFrameTimes.Length);
	    float avg = 0;

	    for(int i = 0; i < lastFrameTimes.Length; i++){
		    avg += lastFrameTimes[i];
	    }
	    avgFrameTime = avg/filled;
    }
    public static float DeltaTime
    {
	    get{
		    var t = Singleton<DravonexTime>.Instance.avgFrameTime;
		    return (t != null)?t.Value:Time.deltaTime;
	    }
    }
}

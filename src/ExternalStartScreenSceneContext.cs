using UnityEngine;

// Ui for start screen scene controller
public class ExternalStartScreenSceneContext
{
    public float MoveTo;
}

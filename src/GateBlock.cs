/*
 * Gives the visual and audio feedback for one gate block. On a hit it recolors its mesh to
 * StruckColor, stops the gameplay theme, plays the next crash sound in rotation and shows a smash
 * effect whose particles are paused after 0.7 seconds. PrepareGame restores NormalColor and hides
 * the effect. The smash object is instantiated once under this block in Awake and reused for every
 * hit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GateBlock : MonoBehaviour
{
    public List<SoundType> CrashSounds;

    public GameObject SmashPrefab;

    public Color NormalColor = new Color(0.27058825f, 0.27058825f, 0.27058825f);

    public Color StruckColor = Color.red;

    public MeshFilter BottomMeshFilter;

    private MeshFilter currentMeshFilter;

    /// <summary>
    /// Starts at -1 so the first call returns CrashSounds[0]; with three sounds the order is 0, 1,
    /// 2, 0 and so on.
    /// </summary>
    private int currentCrashSound = -1;

    private GameObject smash;

    private ParticleSystem[] smashParticleSystems;

    void Awake()
    {
        currentMeshFilter = gameObject.GetComponent<MeshFilter>();
        smash = PrefabHelper.Instantiate(SmashPrefab, gameObject);
        smashParticleSystems = smash.GetComponentsInChildren<ParticleSystem>(true);
        smash.SetActive(false);
    }

    void Start()
    {
        // The bottom mesh is tinted black once in Start and is not touched by OnHit or
        // PrepareGame.
        SetColor(BottomMeshFilter, Color.black);
    }

    IEnumerator smashDuration()
    {
        yield return new WaitForSeconds(0.7f);

        foreach (var ps in smashParticleSystems)
        {
            ps.Pause();
        }
    }

    SoundType getNextCrashSound()
    {
        currentCrashSound++;
        if (currentCrashSound >= CrashSounds.Count)
        {
            currentCrashSound = 0;
        }
        return CrashSounds[currentCrashSound];
    }

    /// <summary>
    /// Writes one color to every vertex; reading MeshFilter.mesh gives this filter its own mesh
    /// instance, so other blocks sharing the asset keep their colors.
    /// </summary>
    private void SetColor(MeshFilter filter, Color color)
    {
        Color[] blockColor = new Color[filter.mesh.vertexCount];
        for (int i = 0; i < blockColor.Length; i++)
        {
            blockColor[i] = color;
        }
        filter.mesh.colors = blockColor;
    }

    public void OnHit(Creep creep)
    {
        // A null creep is ignored, with no color, sound or effect change.
        if (creep == null)
        {
            return;
        }

        SetColor(currentMeshFilter, StruckColor);

        var gameplayAudio = PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance;
        gameplayAudio.Stop("GameplayTheme");

        SoundHelper.PlaySound(UIAudioPlayer.Instance, getNextCrashSound());

        smash.transform.localPosition = new Vector3(0.5f, 0.5f, 1f);
        smash.SetActive(true);
        StartCoroutine(smashDuration());
    }

    public void PrepareGame()
    {
        SetColor(currentMeshFilter, NormalColor);
        smash.SetActive(false);
    }
}

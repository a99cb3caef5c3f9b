/*
 * Restarts effects each time the object is enabled: every UITweener is reset to its start and
 * played forward, and every ParticleSystem is cleared and replayed. ResetChilds widens both
 * searches from this object alone to this object and its children.
 */
using UnityEngine;

public class XTweenResetEnable : MonoBehaviour
{
    public bool ResetChilds;

    public void OnEnable()
    {
        ResetTweens();

        ResetParticle();      
    }

    public void ResetTweens()
    {
        UITweener[] tweens = ResetChilds ? GetComponentsInChildren<UITweener>() : GetComponents<UITweener>();

        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].PlayForward();
        }
    }

    public void ResetParticle()
    {
        ParticleSystem[] tweens = ResetChilds ? GetComponentsInChildren<ParticleSystem>() : GetComponents<ParticleSystem>();

        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].Clear();
            tweens[i].Play();
        }
    }
}

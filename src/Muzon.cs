/*
 * Survives scene loads and, on each physics step, mutes or unmutes all audio through
 * AudioListener.volume according to the static muzon_flag.
 */
using UnityEngine;
public class Muzon : MonoBehaviour
{
    private void Start()
    {
        Object.DontDestroyOnLoad(base.gameObject);
    }
    private void FixedUpdate()
    {
        if (Muzon.muzon_flag)
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
    }
    public static bool muzon_flag = true;
}

/*
 * Shows the logo scene for two seconds, then loads the Menu scene.
 */
using UnityEngine;
public class Logo : MonoBehaviour
{
    private void Update()
    {
        this.timer -= Time.deltaTime;
        if (this.timer < 0f)
        {
            Application.LoadLevel("Menu");
        }
    }
    private float timer = 2f;
}

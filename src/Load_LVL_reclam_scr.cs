/*
 * Shows a bottom smart banner during a five-second loading screen, then reveals the Play button.
 * Clicking an object named Play removes the banner and loads the scene whose name Menu stored in
 * the static Load_lvl.
 */
using UnityEngine;
public class Load_LVL_reclam_scr : MonoBehaviour
{
    private void Start() {
        AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
    }
    private void Update() {
        this.timer -= Time.deltaTime;
        // The timer is never reset, so after five seconds these calls repeat every frame.
        if (this.timer < 0f) {
            this.Button_play.SetActive(true);
            this.loading.SetActive(false);
        }
        if (Input.GetMouseButtonDown(0)) {
            RaycastHit raycastHit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider != null && raycastHit.collider.gameObject.name == "Play") {
                AdmobAd.Instance().DestroyBannerAd();
                Application.LoadLevel(Load_LVL_reclam_scr.Load_lvl);
            }
        }
    }
    public static string Load_lvl;
    public GameObject Button_play;
    public GameObject loading;
    private float timer = 5f;
}

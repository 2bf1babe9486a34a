/*
 * Pause overlay. Opening it sets the Window pause mask and replaces the banner ad with the cube
 * ad. Closing it swaps the ads back, closes the already-bought tip and the bag if they are
 * showing, and clears the Window pause only when the store window is not still active. That last
 * check keeps the game paused while a store window opened over the pause is still in use.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class Window_Pause : WindowBase 
	{
        public Text title;

        public override void Init(WindowName Name)
        {
            base.Init(Name);
        }

        public override void Open()
        {
            base.Open();

            GameDataManager.GamePause(PauseMask.Window,true);
            AdManager.Instance.HideBannerAd();
            AdManager.Instance.ShowCubeAd();

            title.text = LanguageManager.Instance.GetText("141");
            
        }

        public override void Btn_CloseWindow()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            base.Close();
            AdManager.Instance.HideCubeAd();
            AdManager.Instance.ShowBannerAd();
            Window_AlreadyBuyTip window_AlreadyBuyTip = WindowManager.Instance.GetWindow<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip);
            // GetWindow can return null for a window that was never created, so each lookup is
            // null-checked before its active state is read.
            if (window_AlreadyBuyTip != null && window_AlreadyBuyTip.gameObject.activeInHierarchy)
            {
                window_AlreadyBuyTip.Close();
            }


            Window_Bag window_Bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);

            if (window_Bag != null && window_Bag.gameObject.activeInHierarchy)
            {
                window_Bag.Btn_CloseSetting();
            }

            Window_Store window_Store = WindowManager.Instance.GetWindow<Window_Store>(WindowName.Window_Store);
            // While the store is still active, the pause mask stays set and only the log line
            // runs.
            if (window_Store != null && window_Store.gameObject.activeInHierarchy)
            {
                Debug.Log("暂停界面商店检测-----"+ window_Store.gameObject.activeInHierarchy.ToString());
                
            }            
            else
            {
                GameDataManager.GamePause(PauseMask.Window, false);
            }
           
        }
    }
}

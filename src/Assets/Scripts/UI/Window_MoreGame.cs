/*
 * Shows a localized list of other games and opens a store page for the one tapped. Init reads
 * GameDataManager.m_Platform once to decide whether OtherGame4 is visible, so the platform must be
 * set before the window is initialized. Open refills every label each time the window appears, so
 * a language change shows on the next open. Btn_OtherGame plays the button sound, then picks a
 * link table by the same platform value, so the index each button passes must match a case number
 * in that platform's switch.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class Window_MoreGame : WindowBase
    {
        public Text MoreGameText;
        /// <summary>
        /// Open fills this array by fixed position, so it needs at least seven entries: entries 0
        /// to 5 get localized text and entry 6 gets a fixed string.
        /// </summary>
        public Text[] OtherGameText;
        public Image OtherGame4;  //百变公主

        public override void Init(WindowName Name)
        {
            base.Init(Name);

            // Only GamePlatform.Appstore shows OtherGame4 and every other platform hides it; Open
            // does not check this again.
            if (GameDataManager.m_Platform == GamePlatform.Appstore)
            {   
                OtherGame4.SetActive(true);
                
            }   
            else   
            {
                OtherGame4.SetActive(false);
            }
        }

        public override void Open()
        {
            base.Open();
            // Text keys are passed as strings and do not follow the array order; for example, slot
            // 5 takes key 178 rather than 188.
            MoreGameText.text = LanguageManager.Instance.GetText("144");
            OtherGameText[0].text = LanguageManager.Instance.GetText("183");
            OtherGameText[1].text = LanguageManager.Instance.GetText("184");
            OtherGameText[2].text = LanguageManager.Instance.GetText("185");
            OtherGameText[3].text = LanguageManager.Instance.GetText("186");
            OtherGameText[4].text = LanguageManager.Instance.GetText("187");
            OtherGameText[5].text = LanguageManager.Instance.GetText("178");
            // This label is a literal string, so it stays the same when the language changes.
            OtherGameText[6].text = "中国式班主任";
            
        }

        /// <summary>
        /// index is the 1-based value a button passes in. An index with no matching case in the
        /// current platform's switch opens nothing, and neither does a platform other than the
        /// three checked here.
        /// </summary>
        public void Btn_OtherGame(int index)
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            if (GameDataManager.m_Platform == GamePlatform.Ios)
            {
                // The Ios table has cases 1 to 4, 6 and 7; it has no case 5, so index 5 does
                // nothing on this platform.
                switch (index)
                {
                    case 1:
                        Application.OpenURL("https://itunes.apple.com/app/id1450786954");
                        break;
                    case 2:
                        Application.OpenURL("https://itunes.apple.com/app/id1450136542");
                        break;
                    case 3:
                        Application.OpenURL("https://itunes.apple.com/app/id1282900536");
                        break;
                    case 4:
                        Application.OpenURL("https://itunes.apple.com/app/id1459741048");
                        break;
                    case 6:
                        Application.OpenURL("https://itunes.apple.com/app/id1474762093");
                        break;
                    case 7:
                        Application.OpenURL("");
                        break;
                }
            }
            else if (GameDataManager.m_Platform == GamePlatform.Google)  //google跳转
            {
                // The Google table covers only indices 1 to 4; higher indices do nothing on this
                // platform.
                switch (index)
                {
                    case 1:
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvario.getup.gg10");
                        break;
                    case 2:
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvario.cathome.gg10");
                        break;
                    case 3:
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvario.room17.ggplay");
                        break;
                    case 4:
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvario.takeout.ggplay");
                        break;
                }
            }
            else if (GameDataManager.m_Platform == GamePlatform.Appstore)
            {
                // The Appstore table has one case for each index from 1 to 7, which matches the
                // seven labels filled in Open.
                switch (index)
                {
                    case 1:
                        Application.OpenURL("https://www.taptap.com/app/157665");
                        break;
                    case 2:
                        Application.OpenURL("https://www.taptap.com/app/153727");
                        break;
                    case 3:
                        Application.OpenURL("https://www.taptap.com/app/84048");
                        break;
                    case 4:       //百变班主任
                        Application.OpenURL("https://www.taptap.com/app/162407");
                        break;
                    case 5:       //中国式班主任
                        Application.OpenURL("https://www.taptap.com/app/168333");
                        break;
                    case 6:       //指尖拯救世界
                        Application.OpenURL("https://www.taptap.com/app/168319");
                        break;
                    case 7:       //百变公主
                        Application.OpenURL("https://www.taptap.com/app/177897");
                        break;

                }
            }
        }
    }

}

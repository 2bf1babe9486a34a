/*
 * Photo album that shows up to six collected fragments, or the finished photo once the
 * PhotoComplete setting is saved. The first time it opens, it runs a two-step highlight guide. The
 * steps chain through HighLight.HighLightCall callbacks, from Guide01 to Guide02 and then to
 * cleanup. Only the final callback saves PhotoGuide, so the guide starts again on later opens
 * until it is completed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class Window_PhotoAlbum : WindowBase 
	{
        /// <summary>
        /// Open indexes this array from 0 to 5, so it needs at least six images; image i matches
        /// the setting key "HaveDebris" followed by i.
        /// </summary>
        public Image[] PhotoDebris;

        public Image Complete;

        /// <summary>
        /// Assigned only just before the guide runs; Guide01 and Guide02 depend on it being set
        /// first.
        /// </summary>
        HighLight m_HighLight;
        public override void Init(WindowName Name)
        {
            base.Init(Name);
        }

        public override void Open()
        {
            base.Open();
            if (!GameDataManager.GetSetttingData("PhotoGuide", false))
            {
                m_HighLight = UIRoot.Instance.m_HighLight;
                Guide01();
            }

            if (GameDataManager.GetSetttingData("PhotoComplete", false))
            {
                Complete.Visiable();
                for (int i = 0; i < 6; i++)
                {
                    PhotoDebris[i].SetActive(false);
                }
                // Returning here stops the fragment loop below from showing fragments over the
                // completed photo.
                return;
            }
            
            // This loop only turns fragments on: a fragment whose setting is missing keeps
            // whatever active state it already had.
            for (int i = 0; i < 6; i++)
            {
                if (GameDataManager.GetSetttingData("HaveDebris" + i,false))
                {
                    PhotoDebris[i].SetActive(true);
                }
            }
        }

        public void Btn_Close()
        {
            Close();
        }

        /// <summary>
        /// 获得碎片引导
        /// </summary>
        void Guide01()
        {
            m_HighLight.ShowHighLight();
            m_HighLight.m_GuideBg.rectTransform.sizeDelta = new Vector2(540f,160f); //更改遮罩尺寸
            m_HighLight.SetLightGuide(new Vector2(0, 0),LanguageManager.Instance.GetText("162"));
            m_HighLight.m_LightBtn.SetActive(true);
            m_HighLight.m_LightBtnCanvas.overrideSorting = true;    //置顶Canvas
            m_HighLight.HighLightCall(() => { Guide02(); });
        }

        void Guide02()
        {
            m_HighLight.m_GuideBg.rectTransform.sizeDelta = new Vector2(540f, 160f);
            m_HighLight.SetLightGuide(new Vector2(),LanguageManager.Instance.GetText("163"));
            m_HighLight.HighLightCall(() => {
                m_HighLight.SetLightGuide(new Vector2(), null);
                m_HighLight.m_LightBtn.SetActive(false);
                m_HighLight.HideHighLight();
                // This is the only place the flag is saved, so the guide repeats on each open
                // until its second step is acknowledged.
                GameDataManager.SaveSetting("PhotoGuide", "1");
            });
        }
    }
}

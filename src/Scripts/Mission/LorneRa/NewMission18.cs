/*
 * Runs a scene where item M2YaoKongQi opens a TV ad. Succ draws a pen along a fixed zigzag, then
 * shows the red Wi-Fi image and changes the woman. DoFail adds nothing to the base.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission18 : MissionBase
	{
		public Image[] ManImage;
		public Image[] WomanImage;   
		public Image[] WiFiSignal;
		public Image TVAd;
		public Image Pen;
		public Image WifiRed;

        private int number;
        
        /// <summary>
        /// Five local points set in Start, x from 720 to 810 with y going down and up in turn,
        /// traced by the pen in Succ.
        /// </summary>
        private Vector3[] m_Path = new Vector3[5];
        
        
        private void Start()
        {
	       
            m_Path[0] = new Vector3(720, -145, 0);
            m_Path[1] = new Vector3(740, -170, 0);
            m_Path[2] = new Vector3(760, -130, 0);
            m_Path[3] = new Vector3(785, -170, 0);
            m_Path[4] = new Vector3(810, -145, 0);
        }
        
        public void Btn_PickItem()
        {
	        number++;

	        // Third and later clicks set the PickItem operation.
	        if (number > 2)
	        {
		        GameDataManager.SetOperation("PickItem");
	        }
        }
        
        
        public void Btn_TV()
        {
	        if (Bag.IsSelect("M2YaoKongQi"))
	        {
		        Bag.UseItem(true);

		        // The ad takes clicks only after its 0.5 s scale-up completes.
		        TVAd.rectTransform.DOScaleY(1, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
		        {
			        TVAd.raycastTarget = true;
		        });
	        }
        }

        public override void DoFail(string operationName)
        {
	        base.DoFail(operationName);
        }
        
        public override void Succ()
        {
	        base.Succ();

	        Pen.SetActive(true);
	        
	        // Linear path over 1.5 s. The woman changes only after the pen is hidden and the
	        // WifiRed show finishes, while Success is called with 3.5 s.
	        Pen.rectTransform.DOLocalPath(m_Path, 1.5f, PathType.Linear, PathMode.Full3D,10).SetEase(Ease.Linear)
		        .OnComplete(() =>
		        {
			        Pen.Hide();
			        WifiRed.Show().OnComplete(() =>
			        {
				        WomanImage[0].SetActive(false);
				        WomanImage[1].SetActive(true);
			        });
		        
		        });
	        
	        Success(3.5f);
        }
	}
}

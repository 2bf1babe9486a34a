/*
 * Runs a one-step scene: pressing the host button while the bag's selected item is "M3CD" consumes
 * the item and wins, and pressing the strip button always takes the single fail branch. Both
 * outcomes go through overrides that call the base DoFail or Succ first and then swap the man,
 * woman, screen and case images.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission4 : MissionBase
	{
		public Image[] ManImage;
		public Image[] WomanImage;
		public Image[] ScreenImage;
		public Image[] CaseImage;

		public void Btn_Host()
		{
			if (Bag.IsSelect("M3CD"))
			{
				Bag.UseItem();
				Succ();
			}
		}

		public void Btn_Strip()
		{
			DoFail("男主拔插排被踢");
		}

		public override void DoFail(string operationName)
		{
			base.DoFail(operationName);
			if (operationName == "男主拔插排被踢")
			{
				// The string form of StartCoroutine finds Fail1 by name, so renaming the coroutine
				// breaks this call without a compile error.
				StartCoroutine("Fail1");
				AddStartCollect(1);
				Fail(2 , operationName);
			}
		}

		IEnumerator Fail1()
		{
			ManImage[0].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			WomanImage[0].SetActive(false);
			WomanImage[2].SetActive(true);
			SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
			yield return new WaitForSeconds(0.5f);
			WomanImage[2].SetActive(false);
			WomanImage[1].SetActive(true);
			ManImage[0].SetActive(false);
			ManImage[1].SetActive(true);
			SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);
		}

		public override void Succ()
		{
			base.Succ();
			CaseImage[1].SetActive(true);
			WomanImage[0].SetActive(false);
			WomanImage[3].SetActive(true);
			ScreenImage[0].SetActive(false);
			ScreenImage[1].SetActive(false);
			ScreenImage[2].SetActive(true);
			SoundManager.Instance.PlayEffect(SoundName.effect_哭);
			Success(2);
		}
	}
}

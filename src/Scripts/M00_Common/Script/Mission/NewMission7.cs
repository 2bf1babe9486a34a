/*
 * Runs a dinner scene that starts with a 60-unit timer. Using the spoon ("M8ShaoZi") on the girl's
 * cake plays a feeding animation and then wins. Using it on the man's cake fails. Touching the
 * girl's foot gives one warning and then fails. Touching the friend's foot fails at once, and
 * tapping the friend once costs 20 units of time. Each failure passes its own number to
 * AddStartCollect. Coroutines are started by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission7 : MissionBase
	{
		public Image[] ManImage;
		public Image[] ManEat;
		public Image[] WomanImage;
		public Image[] Feeding;
		public Image[] Confidante;
		public Image[] Tablecloth;
		public Image[] ManCake;
		public Image[] GirlCake;
		int clickGirlFoot;
		/// <summary>
		/// Makes the friend tap a one-time event. The flag is set before the delayed penalty, so
		/// taps during that 0.5 s cannot stack extra reductions.
		/// </summary>
		bool clickConfidante;

		void Start()
		{
			// The timer is reset when the component starts, before any button can apply
			// TimeReduce.
			Bag.MissTime.TimeReset(60);
		}

		public void Btn_Tablecloth()
		{
			// The tablecloth swap goes one way only. Once Tablecloth[0] is hidden, later taps do
			// nothing.
			if (Tablecloth[0].isActiveAndEnabled)
			{
				Tablecloth[0].SetActive(false);
				Tablecloth[1].SetActive(false);
				Tablecloth[2].SetActive(true);
				Tablecloth[3].SetActive(true);
				Tablecloth[4].SetActive(true);
				Tablecloth[5].SetActive(false);
				Tablecloth[6].SetActive(true);
			}
		}

		public void Btn_ManCake()
		{
			if (Bag.IsSelect("M8ShaoZi"))
			{
				Bag.UseItem();
				// The spoon is consumed before the fail, so this path and the girl's cake cannot
				// both use the same item.
				DoFail("注孤生");
			}
		}

		/// <summary>
		/// Flips between frame pairs (0,1) and (2,3) three times at 0.35 s per step, 2.45 s in
		/// total. It then hides all four frames and shows the eaten cake.
		/// </summary>
		IEnumerator ManEatCake()
		{
			ScreenTouch(true);
			ManImage[0].SetActive(false);
			ManEat[0].SetActive(true);
			ManEat[1].SetActive(true);
			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(false);
			ManEat[1].SetActive(false);
			ManEat[2].SetActive(true);
			ManEat[3].SetActive(true);
			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(true);
			ManEat[1].SetActive(true);
			ManEat[2].SetActive(false);
			ManEat[3].SetActive(false);

			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(false);
			ManEat[1].SetActive(false);
			ManEat[2].SetActive(true);
			ManEat[3].SetActive(true);
			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(true);
			ManEat[1].SetActive(true);
			ManEat[2].SetActive(false);
			ManEat[3].SetActive(false);

			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(false);
			ManEat[1].SetActive(false);
			ManEat[2].SetActive(true);
			ManEat[3].SetActive(true);
			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(true);
			ManEat[1].SetActive(true);
			ManEat[2].SetActive(false);
			ManEat[3].SetActive(false);
			yield return new WaitForSeconds(0.35f);
			ManEat[0].SetActive(false);
			ManEat[1].SetActive(false);
			ManEat[2].SetActive(false);
			ManEat[3].SetActive(false);
			ManCake[0].SetActive(false);
			ManCake[1].SetActive(true);
			ManImage[0].SetActive(true);
		}

		public void Btn_GrilCake()
		{
			if (Bag.IsSelect("M8ShaoZi"))
			{
				Bag.UseItem();
				StartCoroutine("GirlEat");
			}
		}

		IEnumerator GirlEat()
		{
			ScreenTouch(true);
			ManImage[0].SetActive(false);
			WomanImage[0].SetActive(false);

			Feeding[0].SetActive(true);
			Feeding[2].SetActive(true);
			yield return new WaitForSeconds(0.35f);
			Feeding[0].SetActive(false);
			Feeding[2].SetActive(false);
			Feeding[1].SetActive(true);
			Feeding[3].SetActive(true);
			yield return new WaitForSeconds(0.35f);

			Feeding[0].SetActive(true);
			Feeding[2].SetActive(true);
			Feeding[1].SetActive(false);
			Feeding[3].SetActive(false);

			yield return new WaitForSeconds(0.35f);
			Feeding[0].SetActive(false);
			Feeding[2].SetActive(false);
			Feeding[1].SetActive(true);
			Feeding[3].SetActive(true);
			yield return new WaitForSeconds(0.35f);

			Feeding[0].SetActive(true);
			Feeding[2].SetActive(true);
			Feeding[1].SetActive(false);
			Feeding[3].SetActive(false);

			yield return new WaitForSeconds(0.35f);
			Feeding[0].SetActive(false);
			Feeding[2].SetActive(false);
			Feeding[1].SetActive(true);
			Feeding[3].SetActive(true);
			yield return new WaitForSeconds(1f);
			// Clears every Feeding frame whatever its length, so no frame left over from the
			// alternation stays visible.
			for (int a = 0; a < Feeding.Length; a++)
			{
				Feeding[a].SetActive(false);
			}

			GirlCake[0].SetActive(false);
			GirlCake[1].SetActive(true);
			ManImage[0].SetActive(true);
			WomanImage[4].SetActive(true);
			// Succ follows about 4.25 s after the coroutine starts: five 0.35 s steps, then 1 s,
			// then this 1.5 s pause.
			yield return new WaitForSeconds(1.5f);
			Succ();
		}

		public void Btn_GrilFoot()
		{
			// The first tap shows both reaction images and reverts them after 1 s. The second and
			// every later tap fail.
			clickGirlFoot++;
			if (clickGirlFoot > 1)
			{
				DoFail("男主脚碰女主");
			}
			else
			{
				ScreenTouch(true);
				ManImage[0].SetActive(false);
				ManImage[2].SetActive(true);
				WomanImage[0].SetActive(false);
				WomanImage[2].SetActive(true);
				DelayStart(1, () =>
				{
					ManImage[2].SetActive(false);
					ManImage[0].SetActive(true);
					WomanImage[0].SetActive(true);
					WomanImage[2].SetActive(false);
					ScreenTouch(false);
				});
			}
		}

		public void Btn_ConfidanteFoot()
		{
			DoFail("男主勾搭闺蜜");
		}

		public void Btn_Confidante()
		{
			if (clickConfidante)
			{
				return;
			}

			ScreenTouch(true);
			clickConfidante = true;
			Confidante[0].SetActive(false);
			Confidante[1].SetActive(true);
			DelayStart(0.5f, () =>
			{
				Bag.MissTime.TimeReduce(20);
				ScreenTouch(false);
			});
		}

		public override void DoFail(string operationName)
		{
			base.DoFail(operationName);
			// Each branch matches an exact string and passes a different number to AddStartCollect
			// (1, 2 or 3). Any other name gets only the base handling.
			if (operationName == "男主勾搭闺蜜")
			{
				ManImage[0].SetActive(false);
				ManImage[3].SetActive(true);
				Confidante[0].SetActive(false);
				Confidante[2].SetActive(true);
				DelayStart(1, () =>
				{
					WomanImage[0].SetActive(false);
					WomanImage[1].SetActive(true);
					ManImage[3].SetActive(false);
					ManImage[1].SetActive(true);
				});
				Fail(2.5f, operationName);
				AddStartCollect(1);
			}
			else if (operationName == "注孤生")
			{
				// This branch plays the 2.45 s ManEatCake coroutine, which is inside the 4 passed
				// to Fail.
				StartCoroutine("ManEatCake");
				AddStartCollect(2); 
				Fail(4, operationName);
			}
			else if (operationName == "男主脚碰女主")
			{
				ManImage[0].SetActive(false);
				ManImage[2].SetActive(true);
				WomanImage[0].SetActive(false);
				WomanImage[2].SetActive(true);
				DelayStart(1, () =>
				{
					ManImage[2].SetActive(false);
					ManImage[1].SetActive(true);
					WomanImage[2].SetActive(false);
					WomanImage[1].SetActive(true);
				});
				Fail(2.5f, operationName);
				AddStartCollect(3);
			}
		}

		public override void Succ()
		{
			base.Succ();
			// The result window is shown at once here. The 1.5 s pause in GirlEat supplies the
			// delay before it.
			Window_Result.Succ();
		}
	}
}

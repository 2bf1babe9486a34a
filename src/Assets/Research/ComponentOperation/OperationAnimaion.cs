/*
 * A click on this object can play one DOTween sequence that is built from the inspector's
 * AnimationInfo entries. Start builds the sequence once and leaves it paused. A click first checks
 * that the bag has m_NeedSelectItemName selected. If it does, the click adds and removes items,
 * plays the sequence forward, records m_OperationName and clears the selection. When the whole
 * sequence finishes, CompleteTween applies the base visual changes, the CanvasGroup fades and the
 * callback. Rewinding the sequence runs FlipTween instead. The sequence is not auto-killed, so
 * OnDestroy has to kill it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LorneRa {
    /// <summary>
    /// Describes one step of the sequence. m_Delay is the step's start time inside the sequence and
    /// m_Time is its duration. Fade tweens m_Image, and every other type tweens m_Trans. m_Value is
    /// the target of the tween, but Fade reads only its z as the alpha. m_Vibrato is passed only to
    /// PunchRotate.
    /// </summary>
    [System.Serializable]
    public class AnimationInfo {
        public AnimType m_AnimType;
        public Image m_Image;
        public RectTransform m_Trans;
        public Vector3 m_Value;
        public float m_Delay = 0;
        public float m_Time = 1;
        public int m_Vibrato = 10;
        public int m_Randomness = 90;
        public EventTrigger m_CallBack;
    }
    public class OperationAnimaion : OperationBase, IPointerClickHandler {
        public AnimationInfo[] m_AnimInfos;
        public bool m_CanRewind = false;
        [Tooltip("执行动画之前把图片改为显示状态")]
        public Image m_BeforeAinmationShow;
        [Tooltip("动画完成后回调")]
        public EventTrigger m_EventTriggerCompleteTween;
        protected Sequence m_Tweener;
        public CanvasGroup[] m_CanvasGroupShow;
        public CanvasGroup[] m_CanvasGroupHide;

        void Start() {
            GenerateSequence();
        }

        public override void Init() {
            base.Init();
        }

        /// <summary>
        /// 创建动画
        /// </summary>
        public virtual void GenerateSequence() {
            // SetAutoKill(false) keeps the sequence alive after it completes, so it can be played
            // or rewound again. Pause stops it from starting on its own before a click.
            m_Tweener = DOTween.Sequence()
                .SetAutoKill(false)
                .Pause();
            for (int i = 0; i < m_AnimInfos.Length; i++) {
                // The loop variable of a C# for loop is shared by every iteration. Without this
                // copy, each callback would read the final i, which equals m_AnimInfos.Length and
                // is out of range.
                int index = i;
                switch (m_AnimInfos[i].m_AnimType) {
                    case AnimType.Move:
                        // Insert places each tween at an absolute time, so steps can overlap. For
                        // example, two 1-second steps with delays 0 and 0.5 make a 1.5-second
                        // sequence.
                        m_Tweener
                       .Insert(m_AnimInfos[i].m_Delay, m_AnimInfos[i].m_Trans.DOAnchorPos(m_AnimInfos[i].m_Value, m_AnimInfos[i].m_Time, false)
                            .OnComplete(() => {
                                if (m_AnimInfos[index].m_CallBack != null) {
                                    m_AnimInfos[index].m_CallBack.Invoke();
                                }
                                Debug.Log("Tweener Move OnComplete");
                            }));
                        break;
                    case AnimType.PunchRotate:
                        m_Tweener
                        .Insert(m_AnimInfos[i].m_Delay, m_AnimInfos[i].m_Trans.DOPunchRotation(m_AnimInfos[i].m_Value, m_AnimInfos[i].m_Time, m_AnimInfos[i].m_Vibrato)
                        .OnComplete(() => {
                            if (m_AnimInfos[index].m_CallBack != null) {
                                m_AnimInfos[index].m_CallBack.Invoke();
                            }
                            Debug.Log("Tweener PunchRotate OnComplete");
                        }));
                        break;
                    case AnimType.Rotate:
                        m_Tweener
                        .Insert(m_AnimInfos[i].m_Delay, m_AnimInfos[i].m_Trans.DORotate(m_AnimInfos[i].m_Value, m_AnimInfos[i].m_Time, RotateMode.Fast)
                        .OnComplete(() => {
                            if (m_AnimInfos[index].m_CallBack != null) {
                                m_AnimInfos[index].m_CallBack.Invoke();
                            }
                            Debug.Log("Tweener Rotate OnComplete");
                        }));
                        break;
                    case AnimType.Jump:
                        // The jump power (50) and the jump count (1) are fixed. m_Value is the
                        // local end position.
                        m_Tweener
                        .Insert(m_AnimInfos[i].m_Delay, m_AnimInfos[i].m_Trans.DOLocalJump(m_AnimInfos[i].m_Value, 50, 1, m_AnimInfos[i].m_Time)
                        .OnComplete(() => {
                            if (m_AnimInfos[index].m_CallBack != null) {
                                m_AnimInfos[index].m_CallBack.Invoke();
                            }
                            Debug.Log("Tweener Jump OnComplete");
                        }));
                        break;
                    case AnimType.Fade:
                        // Only m_Value.z is used as the target alpha. For example, (0, 0, 0.5)
                        // fades the image to half opacity.
                        m_Tweener
                        .Insert(m_AnimInfos[i].m_Delay, m_AnimInfos[i].m_Image.DOFade(m_AnimInfos[i].m_Value.z, m_AnimInfos[i].m_Time)
                        .OnComplete(() => {
                            if (m_AnimInfos[index].m_CallBack != null) {
                                m_AnimInfos[index].m_CallBack.Invoke();
                            }
                            Debug.Log("Tweener Fade OnComplete");
                        }));
                        break;
                    default:
                        break;
                }
            }
            // This callback fires once, after every inserted tween has finished. The callbacks of
            // the individual steps fire earlier, each at its own end time.
            m_Tweener.OnComplete(() => {
                CompleteTween();
            });
            // When the sequence is rewound, the scene reverts through FlipTween rather than
            // CompleteTween.
            m_Tweener.OnRewind(() => {
                FlipTween();
            });
        }

        /// <summary>
        /// 动画完成表现
        /// </summary>
        public override void CompleteTween() {
            base.CompleteTween();
            // DOComplete finishes any fade still running on the group before the new 1-second fade
            // starts, so two fades never fight over the alpha.
            for (int i = 0; i < m_CanvasGroupHide.Length; i++) {
                m_CanvasGroupHide[i].DOComplete();
                m_CanvasGroupHide[i].DOFade(0, 1);
            }
            // The group is activated first, because a fade on an inactive object would not be
            // seen.
            for (int i = 0; i < m_CanvasGroupShow.Length; i++) {
                m_CanvasGroupShow[i].gameObject.SetActive(true);
                m_CanvasGroupShow[i].DOComplete();
                m_CanvasGroupShow[i].DOFade(1, 1);
            }
            if (m_EventTriggerCompleteTween != null) {
                m_EventTriggerCompleteTween.Invoke();
            }
        }

        /// <summary>
        /// Auto-kill is off, so without this call the sequence would outlive the object.
        /// </summary>
        void OnDestroy() {
            if (m_Tweener != null) {
                m_Tweener.Kill();
            }
        }

        /// <summary>
        /// 点击触发表现
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerClick(PointerEventData eventData) {
            // The bag is needed both for the item check and for the item changes below.
            Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);
            // 判断是否需要使用物品
            if (!string.IsNullOrEmpty(m_NeedSelectItemName)) {
                // When the required item is not selected, the click changes nothing: no items
                // move, no animation plays and no operation is recorded.
                if (!bag.IsSelect(m_NeedSelectItemName)) {
                    if (!string.IsNullOrEmpty(m_FailedTopTextId)) {
                        UIRoot.Instance.ShowTop(m_FailedTopTextId);
                    }
                    return;
                }
            }

            // Items are added and removed before the animation starts, not when it completes.
            for (int i = 0; i < m_GetItemNames.Length; i++) {
                bag.GetItem(GameDataManager.GetItemInfo(m_GetItemNames[i]), true);
            }
            for (int i = 0; i < m_DeleteItemNames.Length; i++) {
                bag.DeleteItem(m_DeleteItemNames[i]);
            }

            m_Tweener.PlayForward();
            // 记录操作
            GameDataManager.SetOperation(m_OperationName);
            // The selection is cleared after the operation is recorded, so the same selected item
            // cannot trigger a second operation.
            bag.UnSelect();
        }
    }
}

/*
 * Runs the in-game inventory bar. Slots are handed out by AddBagItem, tracked in m_ItemList and
 * returned to m_ItemPool by RemoveItem or Clear. SelectItem drives interaction: a first tap
 * selects or previews an item, and a later tap on another item may fire a combination recipe,
 * resolved by CmobiOrSplit. The large preview can split the selected item through the split
 * recipes, and m_SelectedItem is the state most of these paths read or clear. The window also
 * handles the skip button, settings and sound toggles, a prop popup that adds its item on close, a
 * clamped drag ghost and a tip animation replayed on a timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace LorneRa
{
    /// <summary>
    /// Init must run before Open, because Open rewinds the tween that Init builds.
    /// </summary>
    public class Window_Bag : WindowBase
    {
        /// <summary>
        /// Items currently in the bag, in insertion order; ConatinsItem and DeleteItem scan it
        /// front to back, so with duplicate names DeleteItem removes the earliest one.
        /// </summary>
        private List<BagItem> m_ItemList = new List<BagItem>();
        /// <summary>
        /// Cleared slots kept for reuse; AddBagItem pops from here before instantiating a prefab,
        /// so new slot objects are created only when the pool is empty.
        /// </summary>
        private Stack<BagItem> m_ItemPool = new Stack<BagItem>();

        /// <summary>
        /// Item chosen by an earlier tap, or null; SelectItem uses it to decide whether the next
        /// tap previews, deselects or combines.
        /// </summary>
        public BagItem m_SelectedItem { get; private set; }

        /// <summary>
        /// Combination recipes: two part names matched in either order, the result names in
        /// m_CombiName, and per-part destroy flags.
        /// </summary>
        public CSInfo[] m_CombiInfos;
        /// <summary>
        /// Split recipes are looked up by m_Part1Name alone.
        /// </summary>
        public CSInfo[] m_SplitInfos;
        public Image m_CSBg;
        /// <summary>
        /// Its enabled state is also the flag SelectItem checks to know whether the large preview
        /// is open.
        /// </summary>
        public Image m_CSIcon;

        public Image m_Sounds;
        /// <summary>
        /// Index 0 is shown when sound is on and index 1 when it is off, so at least two sprites
        /// are needed.
        /// </summary>
        public Sprite[] m_SoundSprites;

        public Text m_SkipText;

        public RectTransform m_VerticalTrans;

        public GameObject m_SkipGo;
        public GameObject m_SkipBg;
        public GameObject m_BagItemPrefab;
        public GameObject m_FloatingPrefab;

        public bool m_IsDraged { get; private set; }

        /// <summary>
        /// Fly-in images; each is disabled and pushed back here when its move tween completes.
        /// </summary>
        private Stack<Image> m_FloatingPool = new Stack<Image>();

        private Sequence m_SettingTweener;
        /// <summary>
        /// Skip cost and callback captured by ShowSkip and forwarded by Btn_Skip; HideSkip resets
        /// the cost to 0 and drops the callback.
        /// </summary>
        private int m_SkipConsume = 0;
        private string m_SkipID;
        private Action m_SkipCallBack;

        public GameObject SettingBG;
        public Image BtnSetting;
        public Image BtnTip;

        public RectTransform TipEffect;
        public Text TipText;

        public MissArticleTime MissTime;

        public RectTransform BagBg;
        private Image BagBgImage;

        public RectTransform m_PropPanel;
        public Image m_PropCloseMask;
        public Image m_PropImage;
        public Text m_PropText;

        /// <summary>
        /// Created once in Init with auto-kill off, so it can be restarted and rewound each time
        /// the prop popup opens or closes.
        /// </summary>
        private Tweener m_PropScaleTweener;

        public Image DragProp;
        /// <summary>
        /// Rest position of the drag ghost, computed in Init; OnDragEnd snaps the ghost back here.
        /// </summary>
        private Vector2 reset;
        protected Camera m_camera;
        protected Vector2 m_NowPos;
        private RectTransform m_DragTrans;
        private RectTransform m_DragParent;
        private ScrollRect m_Scroll;

        private Sequence m_Tweener;

        /// <summary>
        /// Item waiting to be added when the prop popup closes; PopAddItem sets it and
        /// ClosePropInfo consumes it.
        /// </summary>
        private ItemInfo PropInfo;
        public bool secondClick;

        private bool ScrollMove = true;
        /// <summary>
        /// Seconds between tip animations; m_AnimTime counts down from this value in Update.
        /// </summary>
        private float m_ResetTime = 8f;
        private float m_AnimTime = 8f;

        public override void Init( WindowName Name )
        {
            base.Init(Name);

            BagBgImage = BagBg.GetComponent<Image>();
            m_Scroll = BagBg.GetComponent<ScrollRect>();
            // Screens with an aspect of 2 or more lift the bag to y 100 instead of 80, using a
            // zero-length tween to set the position.
            if( GameDataManager.ScreenAspect >= 2f)
            {
                BagBg.DOAnchorPos(new Vector2(0, 100), 0f);
            }
            else
            {
                BagBg.DOAnchorPos(new Vector2(0, 80), 0f);
            }

            // The scale tween is paused and kept alive for reuse; SetUpdate(true) makes it run on
            // unscaled time.
            m_PropScaleTweener = m_PropPanel.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack).SetAutoKill(false).SetUpdate( true ).Pause( );

            DragProp.rectTransform.localPosition = BagBg.localPosition;
            // The ghost is first placed at the bag's local position, then its x is zeroed and its
            // y raised by 150; a bag local y of -500 gives a rest point of (0, -350).
            reset = new Vector2(0f, DragProp.rectTransform.localPosition.y + 150f);

            DragProp.rectTransform.anchoredPosition = reset;

            m_DragTrans = DragProp.rectTransform;
            // OnDrag converts pointer positions into this parent's local space.
            m_DragParent = m_DragTrans.parent.transform as RectTransform;

            m_camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

            // Tip wobble: the scale pulses to 1.2 for four yoyo loops of 0.5 s, 2 s in all, while
            // the rotation swings to +10, -10, +10 and -10 degrees and settles at 0 by 2 s. It is
            // kept paused and alive so TipEffectAnim can restart it.
            m_Tweener = 
            DOTween.Sequence()
                .Insert(0, TipEffect.DOLocalRotate(new Vector3(0, 0, 10), 0.25f))
                .Insert(0, TipEffect.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetLoops(4, LoopType.Yoyo))
                .Insert(0.25f, TipEffect.DOLocalRotate(new Vector3(0, 0, -10), 0.5f))
                .Insert(0.75f, TipEffect.DOLocalRotate(new Vector3(0, 0, 10), 0.5f))
                .Insert(1.25f, TipEffect.DOLocalRotate(new Vector3(0, 0, -10), 0.5f))
                .Insert(1.75f, TipEffect.DOLocalRotate(new Vector3(0, 0, 0), 0.25f))
                .SetAutoKill( false )
                .Pause()
                .SetUpdate(true);

            // The first wobble comes one full interval after Init.
            m_AnimTime = m_ResetTime;

            TipText.text = LanguageManager.Instance.GetText("120");
        }

        public override void Open()
        {
            base.Open();

            // Returns the prop panel to its start scale and hides its mask, so a popup showing
            // when the window closed is hidden again on reopen.
            m_PropScaleTweener.Rewind( true );
            m_PropCloseMask.enabled = false;

            // Brings the toggle icon in line with the stored sound setting.
            if (!GameDataManager.IsOpenSound)
            {
                m_Sounds.sprite = m_SoundSprites[1];
            }
            else
            {
                m_Sounds.sprite = m_SoundSprites[0];
            }
        }

        public override void Close()
        {
            base.Close();
        }

        public void ShowSkip(int SkipConsume, string SkipID, Action SkipCallBack)
        {
            m_SkipGo.SetActive(true);
            m_SkipBg.SetActive(true);
            m_SkipID = SkipID;
            m_SkipCallBack = SkipCallBack;

            // A PlayerPrefs value of 1 under SkipID sets the cost to 0 and hides the cost label
            // and its background. Otherwise the label shows, for example, X3 for a SkipConsume of
            // 3.
            if (PlayerPrefs.GetInt(SkipID, 0) == 1)
            {
                m_SkipConsume = 0;
                m_SkipText.enabled = false;
                m_SkipBg.SetActive(false);
            }
            else
            {
                m_SkipConsume = SkipConsume;
                m_SkipText.text = "X" + m_SkipConsume;
                m_SkipText.enabled = true;
            }
        }

        public void Btn_Skip()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Window_CW receives the stored cost and callback; this window does not invoke the
            // callback itself.
            WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowSkip(m_SkipConsume, m_SkipCallBack);
        }

        public void HideSkip()
        {
            m_SkipBg.SetActive(false);
            m_SkipGo.SetActive(false);
            m_SkipConsume = 0;
            m_SkipCallBack = null;
        }

        /// <summary>
        /// With nothing selected, the tapped item becomes selected; a BagPop item opens its mission
        /// popup, and Tip and Split items open the large preview. Tapping the selected item again
        /// deselects it and closes whatever view it opened. Tapping a different item deselects the
        /// old one and, for a Combi item, tries a recipe; a match consumes both taps and leaves
        /// nothing selected.
        /// </summary>
        public void SelectItem( BagItem Item )
        {
            ItemInfo Info = Item.m_Info;

            // The ghost takes the tapped item's sprite on every tap, including a deselecting one.
            DragProp.sprite = Info.m_Sprite;

            DragProp.Visiable();

            if ( m_SelectedItem == null )
            {
                if( Info.m_ItemType == ItemType.BagPop)
                {
                    OpenBagPop(Item.m_Info);
                }
                else if (Info.m_ItemType == ItemType.Tip)
                {
                    OpenBig(Info);
                }
                else if (Info.m_ItemType == ItemType.Split)
                {
                    OpenBig(Info);
                }
            }
            else
            {
                m_SelectedItem.UnSelect();              

                // On a second tap of the same item, an open preview is checked before the BagPop
                // type, so the preview closes rather than the popup.
                if ( m_SelectedItem == Item )
                {
                    if( m_CSIcon.enabled == true )
                    {
                        CloseBig();
                    }
                    else if(m_SelectedItem.m_Info.m_ItemType == ItemType.BagPop)
                    {
                        MissionManager.Instance.ClosePop();
                    }

                    m_SelectedItem = null;
                    return;
                }

                if( Info.m_ItemType == ItemType.BagPop)
                {
                    OpenBagPop(Info);
                }
                else if (Info.m_ItemType == ItemType.Combi)
                {
                    CSInfo TempInfo;
                    // GetCombiInfo compares against the previous selection, so it must run while
                    // m_SelectedItem still holds it.
                    if (GetCombiInfo(Info, out TempInfo))
                    {
                        CmobiOrSplit(TempInfo, Item);
                        // RemoveItem may already have cleared the selection if the previous item
                        // was consumed; this makes the cleared state hold either way.
                        m_SelectedItem = null;
                        return;
                    }                    
                }
                else if(Info.m_ItemType == ItemType.Tip)
                {
                    OpenBig(Info);
                }
                else if (Info.m_ItemType == ItemType.Split)
                {
                    OpenBig(Info);
                }
                else
                {
                    // Any other type closes a preview left open by the previous selection.
                    if (m_CSIcon.enabled == true)
                    {
                        CloseBig();
                    }
                }
            }

            // Reached in every case except deselection and a matched combination, including a
            // Combi item with no recipe.
            m_SelectedItem = Item;
            m_SelectedItem.Select();
        }


        /// <summary>
        /// Adds a slot for Info and returns it. With Floating, the slot's icon and trigger stay off
        /// until the fly-in from FloatingImage completes, so the slot cannot be tapped mid-flight;
        /// DelayCallAction starts the flight rather than this call.
        /// </summary>
        public BagItem GetItem( ItemInfo Info , bool Floating = true)
        {
            BagItem Item = AddBagItem();
            Item.Refresh(Info);

            if (Floating)
            {
                Item.m_Icon.enabled = Item.m_Trigger.enabled = false;
                DelayCallAction.Instance.DelayStart(() => { FloatingImage(Item); });
                SoundManager.Instance.PlayEffect(SoundName.common_pickup);
            }

            return Item;
        }       

        /// <summary>
        /// Same as the ItemInfo overload, after looking the info up by name in GameDataManager.
        /// </summary>
        public BagItem GetItem( string InfoName , bool Floating = true )
        {
            BagItem Item = AddBagItem();
            Item.Refresh(GameDataManager.GetItemInfo(InfoName) );

            if (Floating)
            {
                Item.m_Icon.enabled = Item.m_Trigger.enabled = false;
                DelayCallAction.Instance.DelayStart(() => { FloatingImage(Item); });
                SoundManager.Instance.PlayEffect(SoundName.common_pickup);
            }

            return Item;
        }

        /// <summary>
        /// With ShowProp, the item is only remembered in PropInfo and shown in the popup, and it
        /// reaches the bag when ClosePropInfo runs. Without ShowProp it is added at once with a
        /// fly-in.
        /// </summary>
        public void PopAddItem( ItemInfo Info , bool ShowProp = true)
        {
            SoundManager.Instance.PlayEffect(SoundName.common_pickup);

            if (ShowProp)
            {
                OpenPropInfo(Info.m_ItemName);
                PropInfo = Info;
            }
            else
            {
                AddProp(Info, true);
            }
        }

        /// <summary>
        /// Floating applies only to the direct add; with ShowProp, ClosePropInfo always adds the
        /// item with a fly-in.
        /// </summary>
        public void PopAddItem(string PropName, bool ShowProp = true, bool Floating = true)
        {
            SoundManager.Instance.PlayEffect(SoundName.common_pickup);

            if (ShowProp)
            {
                OpenPropInfo(GameDataManager.GetItemInfo(PropName).m_ItemName);

                PropInfo = GameDataManager.GetItemInfo(PropName);
            }
            else
            {
                AddProp(GameDataManager.GetItemInfo(PropName), Floating);
            }
        }

        /// <summary>
        /// With Destroy true, RemoveItem also clears the selection.
        /// </summary>
        public void UseItem( bool Destroy = true )
        {
            m_SelectedItem.UnSelect();
            if (Destroy)
            {
                RemoveItem(m_SelectedItem);
            }            
        }

        public void UnSelect()
        {
            if ( m_SelectedItem != null )
                m_SelectedItem.UnSelect();

            m_SelectedItem = null;
        }

        public bool IsSelect( string ItemName ) 
        {
            if ( m_SelectedItem != null && m_SelectedItem.m_Info.m_ItemName.Equals( ItemName ) )
            {
                return true;
            }

            return false;
        }

        public bool IsSelect()
        {
            if (m_SelectedItem != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Linear scan by item name; returns true if any slot holds it.
        /// </summary>
        public bool ConatinsItem( string ItemName )
        {
            for( int i = 0 ; i < m_ItemList.Count ; i ++ )
            {
                if( m_ItemList[i].m_Info.m_ItemName.Equals( ItemName ))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes only the first slot with this name.
        /// </summary>
        public void DeleteItem( string ItemName )
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].m_Info.m_ItemName.Equals(ItemName))
                {
                    RemoveItem(m_ItemList[i]);
                    return;
                }
            }
        }

        public void Clear()
        {
            // Closing the preview also drops the selection before every slot is cleared and
            // returned to the pool.
            CloseBig();

            for( int i = 0 ; i < m_ItemList.Count ; i ++ )
            {
                m_ItemList[i].Clear();
                m_ItemPool.Push(m_ItemList[i]);
            }

            m_ItemList.Clear();
        }

        /// <summary>
        /// Flies a pooled or new image from the pointer to the slot icon over 0.5 s on unscaled
        /// time, then reveals the slot and pools the image. New images are parented to this window,
        /// and reused ones keep that parent.
        /// </summary>
        private void FloatingImage(BagItem Item)
        {
            Image FloatingImage;
            RectTransform FloatingRectTransform;

            if ( m_FloatingPool.Count > 0 )
            {
                FloatingImage = m_FloatingPool.Pop();
                FloatingRectTransform = FloatingImage.rectTransform;
                FloatingImage.enabled = true;
            }
            else
            {
                FloatingImage = Instantiate( m_FloatingPrefab ).GetComponent<Image>();
                FloatingRectTransform = FloatingImage.GetComponent<RectTransform>();
                FloatingRectTransform.SetParent(transform, false);
            }

            FloatingImage.sprite = Item.m_Info.m_Sprite;

            // The pointer position is read when the delayed call runs and is converted with
            // Camera.main, not m_camera.
            FloatingRectTransform.position = Camera.main.ScreenToWorldPoint( Input.mousePosition );
            FloatingRectTransform.DOMove(Item.m_IconTrans.position, 0.5f, false).SetUpdate(true).OnComplete(() =>
            {
                Item.m_Icon.enabled = Item.m_Trigger.enabled = true;
                FloatingImage.enabled = false;
                m_FloatingPool.Push(FloatingImage);
            });
        }

        /// <summary>
        /// Like GetItem, but returns nothing and plays no pickup sound; PopAddItem plays that sound
        /// itself.
        /// </summary>
        private void AddProp(ItemInfo Info, bool Floating = true)
        {            
            BagItem Item = AddBagItem();
            Item.Refresh(Info);
            if (Floating)
            {
                Item.m_Icon.enabled = Item.m_Trigger.enabled = false;
                DelayCallAction.Instance.DelayStart(() => { FloatingImage(Item); });
            }

        }

        /// <summary>
        /// A pooled slot is moved to the end of the layout so added items appear last. A new slot
        /// is parented under m_VerticalTrans and initialised with this window, which pooled slots
        /// already were when they were first created.
        /// </summary>
        private BagItem AddBagItem()
        {       
            BagItem Item;

            if ( m_ItemPool.Count > 0 )
            {
                Item = m_ItemPool.Pop();
                m_ItemList.Add(Item);
                Item.GetComponent<RectTransform>().SetAsLastSibling();
                return Item;
            }

            Item = Instantiate( m_BagItemPrefab ).GetComponent<BagItem>();
            Item.GetComponent<RectTransform>().SetParent( m_VerticalTrans , false );

            Item.Init( this );

            m_ItemList.Add( Item );
            return Item;
        }

        /// <summary>
        /// The slot is pooled only if it was still in the list, so removing the same item twice
        /// does not push it into the pool twice.
        /// </summary>
        private void RemoveItem( BagItem Item )
        {
            if( Item == m_SelectedItem )
            {
                m_SelectedItem = null;
            }

            if (!m_ItemList.Remove( Item ))
            {
                return;
            }
            Item.Clear();

            m_ItemPool.Push( Item );
        }

        private void OpenBagPop( ItemInfo info )
        {
            // Opening a mission popup first closes any open preview.
            if( m_CSBg.enabled == true )
            {
                CloseBig();
            }

            MissionManager.Instance.OpenBagPop( info.m_ItemName);
        }

        public void CloseBagPop(string ItemName)
        {
            // Clears the selection only when it is the item whose popup closed.
            if (m_SelectedItem != null && ItemName.Equals(m_SelectedItem.m_Info.m_ItemName))
            {
                m_SelectedItem.UnSelect();
                m_SelectedItem = null;
            }
        }

        private void OpenBig(ItemInfo Info)
        {
            m_CSIcon.sprite = Info.m_Sprite;
            m_CSIcon.enabled = m_CSBg.enabled = true;
        }

        /// <summary>
        /// Closing the preview also ends the selection; SelectItem relies on this when it closes a
        /// preview before choosing another item.
        /// </summary>
        private void CloseBig()
        {
            if (m_SelectedItem != null )
            {
                m_SelectedItem.UnSelect();
                m_SelectedItem = null;
            }

            m_CSIcon.sprite = null;
            m_CSIcon.enabled = m_CSBg.enabled = false;
        }

        /// <summary>
        /// Recipes match in either order: parts A and B fire whether A was selected and B tapped,
        /// or the reverse. The first match in the array wins, and m_SelectedItem must be set.
        /// </summary>
        private bool GetCombiInfo(ItemInfo Now , out CSInfo CSInfo )
        {
            CSInfo = null;
            for (int i = 0; i < m_CombiInfos.Length; i++)
            {
                if ( ( m_CombiInfos[i].m_Part1Name.Equals(Now.m_ItemName) && m_CombiInfos[i].m_Part2Name.Equals(m_SelectedItem.m_Info.m_ItemName) ) ||
                    (m_CombiInfos[i].m_Part2Name.Equals(Now.m_ItemName) && m_CombiInfos[i].m_Part1Name.Equals(m_SelectedItem.m_Info.m_ItemName) ) )
                {
                    CSInfo = m_CombiInfos[i];
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns the first split recipe whose part 1 is the selected item; m_SelectedItem must be
        /// set.
        /// </summary>
        private bool GetSplitInfo( out CSInfo CSInfo )
        {
            CSInfo = null;
            for (int i = 0; i < m_SplitInfos.Length; i++)
            {
                if (m_SplitInfos[i].m_Part1Name.Equals(m_SelectedItem.m_Info.m_ItemName) )
                {
                    CSInfo = m_SplitInfos[i];
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// m_Destroy1 and m_Destroy2 refer to the recipe's part 1 and part 2, so the branch maps
        /// them onto whichever of the selected and tapped items holds that part. For a split both
        /// arguments are the same slot, and RemoveItem ignores the second removal.
        /// </summary>
        private void CmobiOrSplit( CSInfo CSInfo , BagItem Item )
        {
            if (CSInfo.m_Part1Name.Equals(m_SelectedItem.m_Info.m_ItemName))
            {
                if (CSInfo.m_Destroy1)
                {
                    RemoveItem(m_SelectedItem);
                }

                if (CSInfo.m_Destroy2)
                {
                    RemoveItem(Item);
                }
            }
            else
            {
                if (CSInfo.m_Destroy1)
                {
                    RemoveItem(Item);
                }

                if (CSInfo.m_Destroy2)
                {
                    RemoveItem(m_SelectedItem);
                }

            }

            // Results are added through GetItem with Floating false, so they appear immediately
            // with no fly-in and no pickup sound.
            for (int i = 0; i < CSInfo.m_CombiName.Length; i++)
            {
                GetItem(GameDataManager.GetItemInfo(CSInfo.m_CombiName[i]), false);
            }
        }

        /// <summary>
        /// Tapping the large preview splits the selected item when a split recipe names it. Tip
        /// items only display, and without a recipe the preview stays open.
        /// </summary>
        public void Btn_BigIconClick()
        {
            if ( m_SelectedItem.m_Info.m_ItemType == ItemType.Tip )
            {
                return;
            }

            CSInfo Info;
            if (!GetSplitInfo(out Info))
            {
                return;
            }
            else
            {
                CmobiOrSplit( Info , m_SelectedItem );
                CloseBig();
            }
        }

        public void Btn_CloseBig()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            CloseBig();
        }

        public void Btn_Setting()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            // Opening settings calls GamePause with 0, and closing it calls GamePause with
            // PauseMask.Window; the prop popup uses the same pair.
            GameDataManager.GamePause( 0 , true );
            SettingBG.SetActive(true);
        }

        public void Btn_CloseSetting()
        {
            GameDataManager.GamePause(PauseMask.Window, true);
            SettingBG.SetActive(false);
        }

        public void Btn_Restart()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            SettingBG.SetActive(false);

            // The mission restarts by name before the pause mask is set to PauseMask.Window.
            GameManager.Instance.StartMission(MissionManager.Instance.m_MissionNow.m_MissionName);

            GameDataManager.GamePause(PauseMask.Window, true);
        }

        public void Btn_MoreGame()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            Application.OpenURL(AppConst.MoreGameUrl);
        }

        public void Btn_Like()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            Application.OpenURL(AppConst.LikeUrl);
        }

        public void Btn_Sound()
        {
            // Muting plays no click. Unmuting re-enables SoundManager before it plays the click
            // and the normal background music.
            if(GameDataManager.IsOpenSound)
            {
                GameDataManager.IsOpenSound = false;
                m_Sounds.sprite = m_SoundSprites[1];
                SoundManager.Instance.StopSound();
            }
            else
            {
                GameDataManager.IsOpenSound = true;
                m_Sounds.sprite = m_SoundSprites[0];
                SoundManager.Instance.StartSound();
                SoundManager.Instance.PlayEffect(SoundName.common_button);
                SoundManager.Instance.PlayBGM(SoundName.Bgm_Normal);
            }
        }

        public void Btn_Home()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            SettingBG.SetActive(false);

            // Window_CW performs the return home.
            WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).BackToHome();
        }

        public void Btn_Tip()
        {
            SoundManager.Instance.PlayEffect(SoundName.common_button);
            WindowManager.Instance.OpenWindow<Window_AlreadyBuyTip>(WindowName.Window_AlreadyBuyTip); 
        }

        public void Btn_OpenBtnTip()
        {
            BtnTip.gameObject.SetActive(true);
        }

        public void Btn_CloseBtnTip()
        {
            BtnTip.gameObject.SetActive(false);
        }

        public void BagSettingTrue()
        {
            BtnSetting.SetActive(true);
        }

        public void BagSettingFalse()
        {
            BtnSetting.SetActive(false);
        }

        /// <summary>
        /// The grow tween restarts only when the popup is not already showing, so repeated calls
        /// update the text and image without replaying it, while the game is paused on every call.
        /// PropName serves both as the text key and as the sprite's asset name in the
        /// shoponlinetextures bundle.
        /// </summary>
        public void OpenPropInfo( string PropName )
        {
            if (!m_PropCloseMask.enabled)
            {
                m_PropScaleTweener.Restart(true);
                m_PropCloseMask.enabled = true;
            }

            {
                GameDataManager.GamePause(0, true);
            }

            m_PropText.text = LanguageManager.Instance.GetText( PropName );
            
            m_PropImage.sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures, PropName);

        }

        /// <summary>
        /// Adds the pending PropInfo with a fly-in, then hides the popup and clears PropInfo. It
        /// expects PopAddItem to have set PropInfo first.
        /// </summary>
        public void ClosePropInfo()
        {
            {
                GameDataManager.GamePause(PauseMask.Window, true);
            }

            AddProp(PropInfo, true );
            m_PropCloseMask.enabled = false;
            m_PropScaleTweener.Rewind(true);

            PropInfo = null;
            SoundManager.Instance.PlayEffect(SoundName.common_button);
        }

        public float DragDistance { get; private set; }
        public void OnPointDown(PointerEventData eventData)
        {
        }

        public void OnPointUp(PointerEventData eventData)
        {
        }

        public void OnDragBegin(PointerEventData eventData)
        {
            m_BeginDragPoint = eventData.position;
        }

        protected Vector2 m_BeginDragPoint;
        protected Vector2 m_UpPoint;

        /// <summary>
        /// The pointer is converted into the parent's space through m_camera and clamped to plus or
        /// minus 320 by plus or minus 711; a pointer mapping to (400, -800) puts the ghost at (320,
        /// -711).
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(m_DragParent, eventData.position, m_camera, out m_NowPos);

            m_NowPos.x = Mathf.Clamp( m_NowPos.x , m_Min.x , m_Max.x );
            m_NowPos.y = Mathf.Clamp( m_NowPos.y , m_Min.y , m_Max.y );

            m_DragTrans.anchoredPosition = m_NowPos;
        }

        public void OnDragEnd(PointerEventData eventData, BagItem Item)
        {      
            // The drop goes to whatever lies under the pointer, and then the ghost returns to its
            // rest point.
            PassEvent(eventData, ExecuteEvents.endDragHandler);

            DragProp.rectTransform.anchoredPosition = reset;
        }

        private Vector2 m_Max = new Vector2(320, 711);
        private Vector2 m_Min = new Vector2(-320, -711);

        /// <summary>
        /// Raycasts all UI under the pointer and walks the hits in order. On each object an enabled
        /// Button is checked before an enabled OperationItem, and the first one found gets the
        /// click, after which the walk stops.
        /// </summary>
        public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function) where T : IEventSystemHandler
        {
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(data, results);

            GameObject current = data.pointerCurrentRaycast.gameObject;

            for (int i = 0; i < results.Count; i++)
            {
                Button button = results[i].gameObject.GetComponent<Button>();
                if (button != null && button.enabled == true)
                {
                    button.onClick.Invoke();
                    return;
                }

                OperationItem operationItem = results[i].gameObject.GetComponent<OperationItem>();
                if( operationItem != null && operationItem.enabled == true )
                {
                    operationItem.OnPointerClick(data);
                    return;
                }
            }
        }

        /// <summary>
        /// Counts down with Time.deltaTime, so it follows Time.timeScale. Once the count drops
        /// below zero it resets to m_ResetTime and replays the wobble, which with the default gives
        /// about one wobble every 8 s.
        /// </summary>
        private void Update()
        {
            if( m_AnimTime > 0f)
            {
                m_AnimTime -= Time.deltaTime;
            }

            if( m_AnimTime < 0f)
            {
                m_AnimTime = m_ResetTime;
                TipEffectAnim();
            }
        }

        private void TipEffectAnim()
        {
            m_Tweener.Restart(true);
        }

        private int Click;

        /// <summary>
        /// The test window opens on the 101st press, and the counter then starts over.
        /// </summary>
        public void Btn_Test()
        {
            Click++;
            if (Click > 100)
            {
                WindowManager.Instance.OpenWindow<Window_Test>(WindowName.Window_Test);
                Click = 0;
            }
        }
    }

    /// <summary>
    /// Recipe record shared by the combination and split lookups; Serializable lets arrays of it be
    /// edited on the window in the Unity inspector.
    /// </summary>
    [Serializable]
    public class CSInfo
    {
        public string m_Part1Name;
        public string m_Part2Name;
        public string[] m_CombiName;
        public int m_Step;
        /// <summary>
        /// Both parts are consumed by default; clearing a flag keeps that part in the bag.
        /// </summary>
        public bool m_Destroy1 = true;
        public bool m_Destroy2 = true;
    }

}

/*
 * Collects the enums and one delegate shared across the game: effect options in
 * Coffee.UIExtensions, and in LorneRa the asset bundle names, platforms, windows, item, animation,
 * sound, text and mission keys, plus frame-animation end and play modes. None of these types has
 * behaviour of its own. Members without explicit values number from zero in declaration order.
 * Inserting or reordering such a member therefore shifts the value of every later member, which
 * matters wherever a value is stored, serialized as an integer by Unity, or used as an index.
 */
using System;
using UnityEngine;

namespace Coffee.UIExtensions
{
    /// <summary>
    /// None is value 0 here and in BlurMode and EffectMode, so a field left at its default holds
    /// None. For ColorMode the default is Multiply, and for EffectArea it is RectTransform.
    /// </summary>
    public enum ShadowStyle
    {
        None,
        Shadow,
        Outline,
        Outline8,
        Shadow3,
    }

    public enum ColorMode
    {
        Multiply,
        Fill,
        Add,
        Subtract,
    }

    public enum BlurMode
    {
        None,
        FastBlur,
        MediumBlur,
        DetailBlur,
    }

    public enum EffectMode
    {
        None,
        Grayscale,
        Sepia,
        Nega,
        Pixel,
    }

    public enum EffectArea
    {
        RectTransform,
        Fit,
        Character,
    }
}

namespace LorneRa
{
    public enum AssetBundleNames
    {
        shoponlinegamedatas,
        shoponlinetextures,
        shoponlineprefabs,
        shoponlinesounds,
    }

    /// <summary>
    /// Ios and Appstore are separate values, so a check that means either one has to test both.
    /// </summary>
    public enum GamePlatform
    {
        Taptap,
        Google,
        Ios,
        MaoZhua,
        P233,
        P3839,
        P360GameHall,
        Oppo,
        Vivo,
        Appstore,
    }

    public enum WindowName
    {
        Window_Start,
        Window_Bag,
        Window_Result,
        Window_CW,
        Window_Pause,
        Window_Store,
        Window_Setting,
        Window_AlreadyBuyTip,
        Window_Collect,
        Window_MoreGame,
        Window_PhotoAlbum,
        Window_Test
    }
    /// <summary>   item项的种类。
    ///         Normal：       正常放置的
    ///         BagPop:        背包弹出的
    ///         Tip:           提示的
    ///         Combi:         组合的
    ///         Split:         拆分的，组合里的一份
    /// </summary>
    public enum ItemType
    {
        Normal,
        BagPop,
        Tip,
        Combi,
        Split,
    }

    /// <summary> 动画中，单个关键帧的动画行为。
    ///         Move:          平移
    ///         Rotate:        旋转
    ///         Jump:          跳跃
    /// </summary>
    public enum AnimType
    {
        Move,
        PunchRotate,
        Rotate,
        Jump,
        Fade,
    }
    public enum CursorDirection
    {
        Down,           //  向下
        Up,             //  向上
        Left,           //  向左
        Right,          //  向右
    }

    public enum Depth
    {
        Down,           //  下
        Mid,            //  中
        Top,            //  上
    }

    /// <summary>
    /// Values are explicit and unordered; Setting is 100 although it is declared after Store at
    /// 118. Moving a line therefore changes no value. A duplicated number would make two names
    /// compare equal. The WatchAD, UseGoldSkip and GetGold texts contain an {X} placeholder.
    /// </summary>
    public enum TextID
    {
        PurchaseSuccess = 101,          //  购买成功
        PurchaseFailed = 102,           //  购买失败
        Trapped = 103,                  //  哦呦，不行了哦，休息一下吧哦...
        GoldUseTip = 104,               //  离开游戏将不会停止计时你确认继续吗？
        WatchAD = 105,                  //  每次观看可获得{X}金币，
        NoVideo = 106,                  //  暂时没有视频
        VideoNotReady = 107,            //  需要在剧情完结后才能观看
        UseGoldSkip = 108,              //  需要{X}金币才能跳过该关卡
        GetGold = 109,                  //  恭喜你获得{X}个金币
        GoldNotEnough = 110,            //  金币不足
        ConnectionFailed = 111,         //  网络连接失败,请检查网络连接
        Congratulations = 113,          //  恭喜您，通过了该难度的所有关卡
        finishedPuzzles = 114,          //  您已获得此游戏的所有拼图，感谢您的支持。
        RestoreSuccess = 115,           //  恢复成功
        Language = 116,                 //  语言
        Sound = 117,                    //  声音
        Store = 118,                    //  存储空间
        Setting =  100,                 //  设定
        Chinese = 10000,                //  中
        Tip = 120,                      //  提示
        RestoreFailed = 121,            //  恢复失败
        Yes = 124,                      //  确定
        Cancel = 125,                   //  取消
        Skip=130,//跳过
        Homepage=133,//主页
        RestorePurchase=200//恢复购买
    }
    /// <summary>
    /// The asset arrives typed as UnityEngine.Object, so a handler has to cast it before using
    /// members of a concrete asset type.
    /// </summary>
    public delegate void LoadFinishCallBack(UnityEngine.Object Asset);

    /// <summary>
    /// Values are implicit from 0. The Chinese-named members are valid identifiers because C#
    /// accepts Unicode letters, and effect_猫 is a separate value from effect_Cat.
    /// </summary>
    public enum SoundName
    {
        Bgm_Normal,
        //按键
        common_button,
        common_combi,
        common_pickup,
        common_use,
        common_success,
        common_failed,
        common_lockOpen,
        
        effect_Cat,
        effect_MagicSucc,
        effect_Electricity,
        effect_Whistle,
        effect_ManCry,
        effect_ChildCry,
        effect_Impact,
        effect_ManSign,
        effect_ManLookBack,
        effect_WomanAngry,
        effect_WomanCry,
        effect_电流,
        effect_电流声,
        effect_哆啦A梦,
        effect_欢呼,
        effect_鸡鸣,
        effect_猫,
        effect_蜜蜂,
        effect_皮卡,
        effect_水溅出来,
        effect_水龙头流水声,
        effect_打雷,
        effect_哭,
        effect_蛇,
        effect_日历翻页,
    }

    /// <summary>
    /// 
    /// 动画播放类型
    ///         一次性       PlayOnce
    ///         短循环       ShortLoop
    /// 
    /// </summary>
    public enum GameAnimType
    {
        PlayOnce,
        ShortLoop,
    }
    /// <summary>
    /// Mission1 is value 0, so MissionN equals N minus 1; for example, Mission30 is 29.
    /// </summary>
    public enum MissionName
    {
        Mission1,
        Mission2,
        Mission3,
        Mission4,
        Mission5,
        Mission6,
        Mission7,
        Mission8,
        Mission9,
        Mission10,
        Mission11,
        Mission12,
        Mission13,
        Mission14,
        Mission15, 
        Mission16, 
        Mission17, 
        Mission18, 
        Mission19, 
        Mission20,
        Mission21,
        Mission22, 
        Mission23, 
        Mission24, 
        Mission25, 
        Mission26,
        Mission27,
        Mission28, 
        Mission29,
        Mission30
    }

    /// <summary>
    /// 帧动画播放完时会产生未知的错误，主要是游戏对象被销毁之后出现的未知错误，因此需要对该动画在完成后对目标对象也进行处理，
    /// 不同的帧动画完成后的处理方式不同，因此添加一个枚举类型进行处理。
    /// </summary>
    public enum PlayFrameEndType
    {
        /// <summary>
        /// 只 播放一次，播放完不做处理
        /// </summary>
        None,
        /// <summary>
        /// 只 播放一次，播放完 禁用目标对象
        /// </summary>
        Disable,
        /// <summary>
        /// 只 播放一次，播放完 销毁目标对象
        /// </summary>
        Destroy,
        /// <summary>
        /// 循环播放，播放完，目标对象处于不可视化状态。
        /// </summary>
        InVisable
    }

    /// <summary>
    /// 播放类型
    ///         前向播放       Forward,
    ///         PingPong      PingPong,
    /// </summary>
    public enum PlayFrameType
    {
        /// <summary>
        /// Forward is 0, so a field that is never set plays forward. Likewise, PlayFrameEndType
        /// defaults to None and ItemType defaults to Normal.
        /// </summary>
        Forward,
        PingPong
    }

}

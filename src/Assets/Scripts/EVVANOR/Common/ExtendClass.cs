/*
 * Extension helpers for uGUI elements: setting text color, alpha and active state, finding a child
 * component by path, reading, setting or swapping anchored positions, fading images in and out
 * with DOTween, and filling a Text from the language table. Show and Hide return their tweens, so
 * callers can chain on them or wait for them to finish.
 */
using UnityEngine;
using UnityEngine.UI;
using Norvario.SDK;
using DG.Tweening;

public static class ExtendClass
{
    public static void SetColor(this Text Text, int r, int g, int b, int a)
    {
        Text.color = Tools.GetColor(r, g, b, a);
    }

    /// <summary>
    /// Toggles the whole GameObject that holds the graphic, so sibling components and children are
    /// switched along with it.
    /// </summary>
    public static void SetActive(this UnityEngine.UI.Graphic componet, bool active)
    {
        if (componet.gameObject == null)
        {
            Debug.Log("");
        }
        componet.gameObject.SetActive(active);
    }

    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"> 范围: 0 ~ 255</param>
    public static void SetAlpha(this Image obj, int value)
    {
        // Maps the 0–255 input to Unity's 0–1 alpha. For example, 128 gives 128/255 ≈ 0.502. The
        // input is not clamped, so 300 gives about 1.18.
        Color tempColor = obj.color;
        tempColor.a = value / 255f;
        if (value == 0)
        {
            tempColor.a = 0;
        }
        obj.color = tempColor;
    }

    /// <summary>
    /// Path is relative to obj, in Transform.Find syntax such as "Panel/Button". If no child
    /// matches, it returns default(T), which is null for reference types.
    /// </summary>
    public static T GetComponent<T>(this Transform obj, string path)
    {
        T component;
        Transform transform = obj.Find(path);
        if (transform != null)
        {
            component = transform.gameObject.GetComponent<T>();
        }
        else
        {
            component = default(T);
        }
        return component;
    }

    /// <summary>
    /// True only for null or zero length. A whitespace-only string such as " " returns false.
    /// </summary>
    public static bool IsNull(this string str)
    {
        if (str == null || str.Length <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only UI
    /// </summary>
    /// <param name="componet"></param>
    /// <param name="vec2"></param>
    public static void SetUIPositionAn(this Graphic componet, Vector2 vec2)
    {
        // The cast gives null when the object has a plain Transform. In that case only an error is
        // logged and the position is left unchanged.
        RectTransform rectTransform = componet.gameObject.transform as RectTransform;
        if (rectTransform != null)
        {
            rectTransform.anchoredPosition = vec2;
        }
        else
        {
            Debug.LogError("Not have RectTransform");
        }
    }

    /// <summary>
    /// 获取 UI 锚点坐标
    /// </summary>
    /// <param name="vec2"></param>
    public static Vector2 GetUIPositionAn(this Graphic componet)
    {
        RectTransform rectTransform = componet.gameObject.transform as RectTransform;
        if (rectTransform != null)
        {
            return rectTransform.anchoredPosition;
        }
        else
        {
            // Callers get Vector2.zero in this case, which looks the same as a real position at
            // the anchor origin.
            Debug.LogError("Not have RectTransform");
        }
        return Vector2.zero;
    }

    /// <summary>
    /// 交换UI锚点
    /// </summary>
    /// <param name="componet1"></param>
    /// <param name="componet2"></param>
    public static void SwapUIPositionAn(Graphic componet1, Graphic componet2)
    {
        // Not declared as an extension, so it is called as ExtendClass.SwapUIPositionAn(a, b).
        RectTransform tran1 = componet1.gameObject.transform as RectTransform;
        RectTransform tran2 = componet2.gameObject.transform as RectTransform;
        // Both objects must have a RectTransform. If either lacks one, neither is moved.
        if (tran1 != null && tran2 != null)
        {
            Vector2 tempPos = tran1.anchoredPosition;
            tran1.anchoredPosition = tran2.anchoredPosition;
            tran2.anchoredPosition = tempPos;
        }
        else
        {
            Debug.LogError("Swap Error!  Not have RectTransform");
        }
    }

    /// <summary>
    /// 显示：激活并淡入，恢复点击，返回动画
    /// </summary>
    public static Tweener Show(this Image image)
    {
        // Activation and raycastTarget take effect at once. Only the alpha is animated, to 1 over
        // 1 second.
        image.gameObject.SetActive(true);
        image.raycastTarget = true;
        return image.DOFade(1f, 1f);
    }

    /// <summary>
    /// 隐藏：淡出，返回动画（物体保持激活）
    /// </summary>
    /// <param name="disableClick">true: 隐藏后不再接收点击（raycastTarget = false）；false: 保留点击</param>
    public static Tweener Hide(this Image image, bool disableClick = true)
    {
        // Raycasts are turned off before the fade starts, so the image stops catching clicks
        // during the whole 1-second fade. The GameObject stays active.
        if (disableClick)
        {
            image.raycastTarget = false;
        }
        return image.DOFade(0f, 1f);
    }

    /// <summary>
    /// 立即可见（透明度 1）
    /// </summary>
    public static void Visiable(this Image image)
    {
        image.SetAlpha(255);
    }

    /// <summary>
    /// 立即不可见（透明度 0）
    /// </summary>
    public static void InVisiable(this Image image)
    {
        image.SetAlpha(0);
    }

    /// <summary>
    /// 设置多语言文本
    /// </summary>
    public static void SetText(this Text text, LorneRa.TextID id)
    {
        // The enum value is turned into its decimal string and used as the lookup key. For
        // example, an id whose value is 12 looks up "12".
        text.text = LorneRa.LanguageManager.Instance.GetText(((int)id).ToString());
    }
}

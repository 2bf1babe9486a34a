/*
 * Gives Image its own SetActive, which toggles the image's whole GameObject. For Image arguments,
 * this overload is chosen over ExtendClass's Graphic version because it is more specific.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods    //扩展方法
{
    public static void SetActive(this Image image, bool isActive)
    {
        image.gameObject.SetActive(isActive);
    }
}

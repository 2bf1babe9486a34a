/*
 * Gathers stateless static helpers: an XML round-trip deep copy, colour building, seconds-based
 * timestamps, countdown text, MD5 and Base64 text conversions, array shuffling and random letter
 * strings. It also wraps Android-side queries, made through AndroidJavaClassMgr, for package
 * names, signature, channel and version. The one helper that touches shared state is
 * ShowNativeAlert. It sets the single alert callback held by EVVANOR before asking
 * AndroidJavaClassMgr to show the dialog. The time helpers do not share one epoch, so check which
 * one produced a value before converting it with another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;

namespace Norvario.SDK
{
    public class Tools
    {


        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T DeepCopy<T>(T obj)
        {

            object retval;
            using (MemoryStream ms = new MemoryStream())
            {

                // Copies by serializing obj to XML in memory and reading it back. Only what
                // XmlSerializer handles survives: public fields and public read-write properties.
                // T needs a public parameterless constructor, or the XmlSerializer constructor
                // throws.
                XmlSerializer xml = new XmlSerializer(typeof(T));

                xml.Serialize(ms, obj);

                // Rewinds the stream; without this, Deserialize would start reading at the end and
                // find no document.
                ms.Seek(0, SeekOrigin.Begin);

                retval = xml.Deserialize(ms);

                ms.Close();

            }
            return (T)retval;

        }


        /// <summary>
        /// 根据R/G/B/A返回一个颜色值
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Color GetColor(float r, float g, float b, float a)
        {
            // Starting from white only supplies a Color value, because all four channels are
            // overwritten below.
            Color v = Color.white;
            v.r = r;
            v.g = g;
            v.b = b;
            v.a = a;
            return v;
        }
        /// <summary>
        /// 根据R/G/B/A返回一个颜色值
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Color GetColor(int r, int g, int b, int a)
        {
            // Scales each 0–255 integer to the 0–1 range; for example, 128 gives about 0.502.
            // Nothing is clamped, so 510 would pass through as 2.0.
            return GetColor(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        /// <returns>The stamp.</returns>
        public static long Timestamp()
        {
            // Converts the 1970 epoch with the current zone's ToLocalTime and subtracts it from
            // local DateTime.Now. The tick difference is divided by 10,000,000, the number of
            // ticks per second, so any fractional second is truncated.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return (DateTime.Now.Ticks - startTime.Ticks) / 10000000;
        }


        //获取时间戳
        public static int GetTimeStamp(DateTime dt)
        {
            // Counts seconds from a fixed instant, 08:00 on 1 January 1970, whatever the device's
            // zone; for example, dt of 1970-01-01 08:01:00 gives 60. Convert.ToInt32 rounds
            // fractional seconds and throws OverflowException once the span leaves the int range.
            DateTime dateTime = new DateTime(1970, 1, 1, 8, 0, 0);
            return Convert.ToInt32((dt - dateTime).TotalSeconds);
        }

        /// <summary>
        /// 转换时间戳
        /// </summary>
        /// <returns>The date time.</returns>
        /// <param name="timeStamp">Unix time stamp.</param>
        public static DateTime GetDateTime(long timeStamp)
        {
            DateTime starTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Turns whole seconds into ticks (seconds × 10,000,000) and adds them to the same
            // locally converted epoch that Timestamp uses, so the two methods round-trip. A result
            // past DateTime's range makes Add throw ArgumentOutOfRangeException.
            long lTime = timeStamp * 10000000;
            TimeSpan toNow = new TimeSpan(lTime);
            return starTime.Add(toNow);
        }

        /// <summary>
        /// 转换int类型
        /// </summary>
        /// <returns>The parsed value, or 0.</returns>
        /// <param name="str">Text to parse.</param>
        public static int Str2Int(string str)
        {
            int n = 0;
            // TryParse leaves n at 0 on failure, so null, empty, non-numeric or out-of-range text
            // all return 0, and the caller cannot tell these from a real 0.
            int.TryParse(str, out n);

            return n;
        }

        /// <summary>
        /// 时间倒计字符串
        /// </summary>
        /// <param name="value">秒</param>
        /// <returns></returns>
        public static string FormatTime(int value)
        {
            if (value <= 0)
            {
                return "00:00";
            }
            // Hours holds only the hours within a day, so whole days are dropped. For example,
            // 90000 s (25 h) formats as 1:00:00.
            TimeSpan ts = new TimeSpan(0, 0, value);

            string ret = "";
            if (ts.Hours > 0)
            {
                // Hours are not zero-padded, so 3725 s gives 1:02:05.
                ret += ts.Hours;
            }
            // Minutes are written when they are non-zero or when hours were written, so 3605 s
            // gives 1:00:05.
            if (ts.Minutes > 0 || ret.Length > 0)
            {
                if (ret.Length > 0) ret += ":";

                if (ts.Minutes < 10)
                    ret += "0" + ts.Minutes;
                else
                    ret += ts.Minutes;
            }
            if (ts.Seconds > 0)
            {
                // With no hours or minutes, a leading 00: keeps the mm:ss shape; for example, 5 s
                // gives 00:05.
                if (ret.Length > 0) ret += ":";
                else ret += "00:";

                if (ts.Seconds < 10)
                    ret += "0" + ts.Seconds;
                else
                    ret += ts.Seconds;
            }
            else
            {
                // Whole minutes end in :00, so 120 s gives 02:00. The 00:00 branch is reached only
                // by positive whole days such as 86400 s, where every part is zero.
                if (ret.Length > 0)
                {
                    ret += ":00";
                }
                else
                {
                    ret += "00:00";
                }
            }

            return ret;
        }
        /// <summary>
        /// 计算字符串的MD5值
        /// </summary>
        public static string md5(string source)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Text is hashed as UTF-8 bytes, so the digest depends on that encoding.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(source);
            byte[] md5Data = md5.ComputeHash(data, 0, data.Length);
            md5.Clear();

            string destString = "";
            for (int i = 0; i < md5Data.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so 0x0a is written as 0a and the
                // 16-byte hash gives 32 characters.
                destString += System.Convert.ToString(md5Data[i], 16).PadLeft(2, '0');
            }
            destString = destString.PadLeft(32, '0');
            return destString;
        }

        /// <summary>
        /// 计算文件的MD5值
        /// </summary>
        public static string md5file(string file)
        {
            try
            {
                FileStream fs = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fs);
                fs.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // The x2 format gives two lowercase hex digits per byte, the same shape as
                    // md5() returns for the same bytes.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or denied access, reaches the caller as a
                // plain Exception. Its message starts with md5file() fail, and the original
                // exception type is not passed on.
                throw new Exception("md5file() fail, error:" + ex.Message);
            }
        }




        /// <summary>
        /// Base64加密，采用utf8编码方式加密
        /// </summary>
        /// <param name="message">待加密的明文</param>
        /// <returns>加密后的字符串</returns>
        public static string Base64Encode(string message)
        {
            // Pairs with Base64Decode: both sides use UTF-8, so decoding the encoded form of
            // ordinary text gives the text back.
            return Convert.ToBase64String(System.Text.Encoding.GetEncoding("utf-8").GetBytes(message));
        }

        /// <summary>
        /// Base64解密，采用utf8编码方式解密
        /// </summary>
        /// <param name="message">待解密的密文</param>
        /// <returns>解密后的字符串</returns>
        public static string Base64Decode(string message)
        {
            // Input that is not valid Base64 makes FromBase64String throw FormatException.
            byte[] bytes = Convert.FromBase64String(message);

            return Encoding.GetEncoding("utf-8").GetString(bytes);
        }


        //数组随机排序
        public static T[] RandomSort<T>(T[] array)
        {
            int length = array.Length;
            System.Random ra = new System.Random();
            List<int> ints = new List<int>();
            T[] retArray = new T[length];
            int retInt = 0;
            // Builds a shuffled copy by drawing random indices and skipping any already used. Each
            // source element therefore appears exactly once, and the input array is not changed.
            // Each draw is checked with List.Contains against all used indices, and an empty array
            // returns an empty array at once.
            while (ints.Count < length)
            {
                int index = ra.Next(0, length);
                if (ints.Contains(index))
                {
                    continue;
                }
                else
                {
                    ints.Add(index);
                    retArray[retInt] = array[index];
                    retInt++;
                }

            }
            return retArray;
        }

        /// <summary>
        /// 生成随机字符串
        /// </summary>
        /// <param name="size">随机字符串中的字符个数</param>
        /// <param name="lowerCase">是否是为小写字母</param>
        /// <returns>生成的随机字符串</returns>
        public static string RandomString(int size, bool lowerCase)
        {
            System.Random random = new System.Random();
            StringBuilder builder = new StringBuilder(size);
            // 97 and 65 are the codes of 'a' and 'A'. NextDouble is below 1, so the cast truncates
            // to one of 26 letters; for example, 0.5 gives 97 + 13 = 110, which is 'n'.
            int start = (lowerCase) ? 97 : 65;
            for (int i = 0; i < size; i++)
            {
                builder.Append((char)((26 * random.NextDouble()) + start));
            }
            return builder.ToString();
        }

        /// <summary>
        /// 安卓盗版检测
        /// </summary>
        /// <param name="packageNames"></param>
        /// <param name="keyStoreSha1"></param>
        /// <returns></returns>
        public static bool IsBreak_Android(List<string> packageNames, string keyStoreSha1)
        {
            List<string> packageName = packageNames;
            // Returns true when any check fails: the two package names from AndroidJavaClassMgr
            // differ, either one is absent from packageNames, or the app signature differs from
            // keyStoreSha1. On any platform other than Android it returns false without checking
            // anything.
            if (Application.platform == RuntimePlatform.Android)
            {
                bool flag = true;

                string sha1_up = AndroidJavaClassMgr.Instance.GetAppSha1();//签名
                string _bag_name = AndroidJavaClassMgr.Instance.GetPackageName();//当前支付的包名
                string _package_name = AndroidJavaClassMgr.Instance.GetPackageName2();//当前支付的包名  
                string sha1 = keyStoreSha1;

                // Only the expected value is lowercased, so the signature comparison is
                // case-sensitive against whatever GetAppSha1 returns.
                sha1 = sha1.ToLower();
                if (_bag_name != _package_name)
                {
                    flag = false;
                }
                if ((!packageName.Contains(_bag_name)) || (!packageName.Contains(_package_name)))
                {
                    flag = false;
                }
                if (sha1_up != sha1)
                {
                    flag = false;
                }
                if (flag == false)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// ios盗版检测
        /// </summary>
        /// <returns></returns>
        public static bool IsBreak_IOS(List<string> signCodes)
        {
            return false;
        }

        public static string GetChannelID()
        {

            string channelID = "";
            string pkgname = "";

            pkgname = AndroidJavaClassMgr.Instance.GetPackageName();
            // The name is lowercased first, so the markers below match regardless of case. The
            // first matching marker in this order wins; for example, com.game.vivo.mi gives VIVO.
            // A name that matches no marker gives 其他.
            pkgname = pkgname.ToLower();
            Debug.Log("------------渠道----------" + pkgname);
            if (pkgname.Contains(".nearme.gamecenter"))
            {
                channelID = "OPPO";
            }
            else if (pkgname.Contains(".vivo"))
            {
                channelID = "VIVO";
            }
            else if (pkgname.Contains(".huawei"))
            {
                channelID = "华为";
            }
            else if (pkgname.Contains(".mi"))
            {
                channelID = "小米";
            }
            else if (pkgname.Contains(".tx"))
            {
                channelID = "应用宝";
            }
            else if (pkgname.Contains(".uc"))
            {
                channelID = "UC";
            }
            else if (pkgname.Contains(".mz"))
            {
                channelID = "魅族";
            }
            else if (pkgname.Contains(".m4399"))
            {
                channelID = "4399";
            }
            else if (pkgname.Contains(".samsung"))
            {
                channelID = "三星";
            }
            else if (pkgname.Contains(".baidu"))
            {
                channelID = "百度";
            }
            else if (pkgname.Contains(".nubia"))
            {
                channelID = "努比亚";
            }
            else if (pkgname.Contains(".qihoo"))
            {
                channelID = "360";
            }
            else if (pkgname.Contains(".yyh"))
            {
                channelID = "应用汇";
            }
            else if (pkgname.Contains(".aibei"))
            {
                channelID = "taptap";
            }
            else if (pkgname == "&ios&")
            {
                channelID = "IOS";
            }
            else
            {
                channelID = "其他";
            }
            return channelID;
        }

        public static string GetAppVersion()
        {
            return AndroidJavaClassMgr.Instance.GetAppVer();
        }
        public static void ShowNativeAlert(string sTitle, string sMsg, string sOneBtn, string sTwoBtn = "", Action btnOneCall = null, Action btnTwoCall = null)
        {
            // The callback is assigned with =, not +=, so each call sets the handlers that the
            // next alert reply uses. It maps button ID "1" to btnOneCall and "2" to btnTwoCall.
            // Any other ID, or a null handler, does nothing. It is set before ShowAlert is called.
            EVVANOR.Instance.OnAlertCallBack = (btnID) =>
            {
                if (btnID == "1")
                {
                    btnOneCall?.Invoke();
                }
                else if (btnID == "2")
                {
                    btnTwoCall?.Invoke();
                }
            };
            AndroidJavaClassMgr.Instance.ShowAlert(sTitle, sMsg, sOneBtn, sTwoBtn);
        }
        public static string GetPlatformName()
        {
            // Only these five runtimes are named. The Unity editor and every other platform return
            // null, so callers have to handle null.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "IOS";
                case RuntimePlatform.WebGLPlayer:
                    return "WebGL";
                case RuntimePlatform.WindowsPlayer:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                    return "OSX";
                default:
                    return null;
            }
        }
    }
}

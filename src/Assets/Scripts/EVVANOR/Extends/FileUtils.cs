/*
 * Static helpers that write, read and delete UTF-8 text files, mostly under
 * Application.persistentDataPath. Each operation catches exceptions and logs them. Writes report
 * failure by returning false, and reads report it by returning an empty string.
 */
using System.IO;
using UnityEngine;

public class FileUtils
{
    //写入文件  
    public static bool WriteFile(string FilePath,string FileName, string Text)
    {
        try
        {
            // The two strings are joined as-is, so FilePath must end with a separator, as in
            // "/data/" + "a.txt". File.Create replaces any existing file.
            using (FileStream fs = File.Create(FilePath + FileName))
            {
                // Encoding.UTF8 writes a byte-order mark at the start of the new file. The UTF-8
                // StreamReader in ReadFile detects it and strips it.
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    sw.Write(Text);
                    sw.Flush();
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            return false;
        }
        return true;
    }

    //写入文件  
    public static bool WriteFile(string FileName, string Text)
    {
        try
        {
            using (FileStream fs = File.Create(Application.persistentDataPath + "//" + FileName))
            {
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    sw.Write(Text);
                    sw.Flush();
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            return false;
        }
        return true;
    }

    //读取文件  
    public static string ReadFile(string FileName)
    {
        string path = Application.persistentDataPath + "//" + FileName;
        // Logs the full resolved path on every read.
        Debug.Log("存储路径: "+path);
        // A missing file, a failed read and an empty file all return string.Empty, so callers
        // cannot tell them apart.
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        string SourceTxt = string.Empty;
        try
        {
            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8))
                {
                    SourceTxt = sr.ReadToEnd();
                }
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
            return string.Empty;
        }
        return SourceTxt;
    }

    //删除   
    public static void DeleteFile(string FileName)
    {
        string path = Application.persistentDataPath + "/" + FileName;
        // A missing file is skipped silently. A failed delete is only logged, and the caller gets
        // no result.
        if (!File.Exists(path))
        {
            return;
        }
        try
        {
            File.Delete(path);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
    }
}

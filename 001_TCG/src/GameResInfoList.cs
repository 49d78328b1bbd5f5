/*
 * Holds a table of resource entries keyed by path, each with MD5, size, priority and a time
 * string, and reads or writes it as text. Records are separated by "$" and fields by "|", with
 * size and priority in hexadecimal; a size field of 400 and priority field of a give 1024 and 10.
 * InitializeFromFile or InitializeFromText fill the table, SetGameResInfo replaces single entries,
 * and Save writes the whole table back sorted by key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class GameResInfo
{

    /// <summary>
    /// MD5
    /// </summary>
    public string MD5
    {
        get;
        set;
    }

    /// <summary>
    /// 资源大小
    /// </summary>
    public long Size
    {
        get;
        set;
    }

    /// <summary>
    /// 优先级
    /// </summary>
    public int Priority
    {
        get;
        set;
    }

    /// <summary>
    /// 修改时间||字符串化
    /// 外部使用需要用System.DateTime转
    /// </summary>
    public string DateTime
    {
        get;
        set;
    }
}

public class GameResInfoList
{
    /// <summary>
    /// A key parsed twice keeps the later entry, and loading never clears the table, so repeated
    /// loads merge.
    /// </summary>
    public readonly Dictionary<string, GameResInfo> AllResInfo = new Dictionary<string, GameResInfo>();

    /// <summary>
    /// 换行
    /// </summary>
    private const string NEWLINE = "$";

    private string _filePathName = null;
    private string _rootPath = null;

    /// <summary>
    /// A missing file leaves the table unchanged but still records the path, so a later Save
    /// creates the file there.
    /// </summary>
    public void InitializeFromFile(string filePathName)
    {
        if (File.Exists(filePathName))
        {
            var txt = File.ReadAllText(filePathName);
            string[] lines = txt.Split(new string[] { NEWLINE }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                _ParseLine(lines[i]);
            }
        }

        _filePathName = filePathName;
        _rootPath = Path.GetDirectoryName(_filePathName);
    }

    /// <summary>
    /// Records no file path, so Save after only this call needs an explicit filePath.
    /// </summary>
    public void InitializeFromText(string text, string rootPath)
    {
        string[] lines = text.Split(new string[] { NEWLINE }, StringSplitOptions.None);
        for (int i = 0; i < lines.Length; ++i)
        {
            _ParseLine(lines[i]);
        }
      _rootPath = rootPath;
    }

    /// <summary>
    /// The "$" that Save writes after every record leaves an empty last piece, which returns here.
    /// Records with fewer than five fields are skipped and extra fields ignored; base-16 conversion
    /// throws on non-hex size or priority.
    /// </summary>
    private void _ParseLine(string line)
    {
        if (string.IsNullOrEmpty(line) && string.IsNullOrEmpty(line.Trim()))
        {
            return;
        }

        string[] split = line.Split('|');
        if (split.Length >= 5)
        {
            var info = new GameResInfo();
            info.MD5 = split[1];
            info.Size = Convert.ToInt64(split[2], 16);
            info.Priority = Convert.ToInt32(split[3], 16);
            info.DateTime = split[4];
            AllResInfo[split[0]] = info;
        }
    }

    public void SetGameResInfo(string pathName, GameResInfo uabInfo)
    {
        AllResInfo[pathName] = uabInfo;
    }

    /// <summary>
    /// An empty filePath keeps the path from the last load or save; the file is rewritten in full.
    /// </summary>
    public void Save(string filePath = "")
    {
        if (filePath.Length > 0)
        {
            _filePathName = filePath;
        }

        var dir = Path.GetDirectoryName(_filePathName);
        /// 自动创建目录
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        StringBuilder sb = new StringBuilder();

        // kv排序
        List<KeyValuePair<string, GameResInfo>> temp = new List<KeyValuePair<string, GameResInfo>>();
        foreach (var item in AllResInfo)
        {
            temp.Add(item);
        }
        // Sorting by key makes the output the same for the same table whatever the dictionary
        // order.
        temp.Sort(delegate (KeyValuePair<string, GameResInfo> firstPair, KeyValuePair<string, GameResInfo> nextPair)
        {
            return firstPair.Key.CompareTo(nextPair.Key);
        });

        foreach (var item in temp)
        {
            // Size and priority are written as lowercase hex, matching the base-16 parse in
            // _ParseLine.
            sb.Append(string.Format("{0}|{1}|{2}|{3}|{4}", item.Key, item.Value.MD5, item.Value.Size.ToString("x"), item.Value.Priority.ToString("x"), item.Value.DateTime));
            sb.Append(NEWLINE);
        }
        System.IO.File.WriteAllText(_filePathName, sb.ToString());
    }
}

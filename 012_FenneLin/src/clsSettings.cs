using System.IO;

/// <summary>
/// 机床设置 of the G-code view: the machine files kept in the settings folder.
/// </summary>
public class clsSettings
{
    private static clsSettings instance;

    /// <summary>
    /// 当前机床: the name of the first machine file, empty when the folder holds none.
    /// </summary>
    public string Machine = "";

    public static clsSettings Instance()
    {
        if (instance == null)
        {
            instance = new clsSettings();
        }
        return instance;
    }

    public void LoadAllMachines(string folder)
    {
        Machine = "";
        if (Directory.Exists(folder))
        {
            string[] files = Directory.GetFiles(folder);
            if (files.Length > 0)
            {
                Machine = Path.GetFileNameWithoutExtension(files[0]);
            }
        }
    }
}

/*
 * At startup, renames level files in a Resources/Levels folder beside the data path, then starts
 * LoaderBar's load whether or not that folder exists. In that folder and every subfolder, files
 * 1.lvl to 40.lvl become Level_0.xml to Level_39.xml.
 */
using UnityEngine;
using System.IO;

public class LevelRename : MonoBehaviour
{

    public LoaderBar LB;

    int count;

    const int LEVELS = 40;

    void Start()
    {
        fCheckLevels();
    }

    void fCheckLevels()
    {
        if(Directory.Exists(Application.dataPath + "/../Resources/Levels"))
            fRename(Application.dataPath + "/../Resources/Levels");

        LB.fLoadLevel();
    }

    void fRename(string dir)
    {
        DirectoryInfo dirInfo = new DirectoryInfo(dir);

        FileInfo[] fileInfo = dirInfo.GetFiles("*.lvl");

        // Only folders holding at least one .lvl file are scanned by number; subfolders are
        // searched in either case.
        if (fileInfo.Length > 0) 
        {
            for (int i = 0; i < LEVELS; i++)
            {
                fileInfo = dirInfo.GetFiles((i + 1) + ".lvl");

                if (fileInfo.Length > 0)
                {
                    // The number drops by one. Example: 7.lvl becomes Level_6.xml in the same
                    // folder.
                    fileInfo[0].MoveTo(fileInfo[0].DirectoryName + "/Level_" + i + ".xml");
                    count++;
                }
            }
        }

        DirectoryInfo[] dirInfo0 = dirInfo.GetDirectories();

        for (int i = 0; i < dirInfo0.Length; i++)
        {
            fRename(dirInfo0[i].FullName);
        }
    }
}

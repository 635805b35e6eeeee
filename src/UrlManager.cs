/*
 * Builds resource URLs and file paths for the running platform. Most getters join a folder, a name
 * and a platform suffix (.os, .web or .ab), then pass the result to GetRealResourcesRootPath. That
 * method uses the CDN root when serverRes is set; otherwise it picks a built-in (inlay) or
 * external local root, deciding by comparing file versions in AutoUpdateUtil's two dictionaries.
 * The CDN root is cached in serverResourcesPath, and setting serverRootPath clears the cache.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class UrlManager
{
    //构造函数
    public UrlManager()
    {

    }

    /// <summary>
    /// When true, GetPath, GetRealResourcesRootPath and ResourcesRootPath use server mode;
    /// GetInlayFilePath and getLocalResourcePath ignore it.
    /// </summary>
    public static bool serverRes = false;
    private static string extensionName = ".unity3d";
    private static string sceneExtensionName = ".unity";

    //--------------------------------地址目录------------------------

    private static string serverResourcesPath = "";
    private static string FIX_HTTP = "http://";   //http 前缀
    public static string FIX_RESOURCE = "/shushanResources";//资源目录

    /// <summary>
    /// The value is stored in SceneData, and the setter empties the cached CDN URL so that getUrl
    /// rebuilds it with the new root.
    /// </summary>
    public static string serverRootPath
    {
        get { return SceneData.serverRootPath; }
        set
        {
            SceneData.serverRootPath = value;
            serverResourcesPath = "";
        }
    }
    private static string FIX_SLANT = "/";//斜杠

    //--------------------------------获取目录-------资源路径 平台 环境    文件类型  --------------------
    private static string FIX_FILE_PATH = "file://";

    /// <summary>
    /// This is shared state that each GetRealResourcesRootPath call overwrites first, so it only
    /// holds the most recent decision.
    /// </summary>
    private static bool isLoadInlay = false;

    public static string GetPath(string path)
    {
        if (serverRes)
        {
            return path;
        }
        string url = path;
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            url = FIX_FILE_PATH + path;
        }
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            url = FIX_FILE_PATH + path;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            url = FIX_FILE_PATH + path;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            url = FIX_FILE_PATH + path;
        }
        return url;
    }

    /// <param name="fileName"> 文件名 类似 ：/maps/aaa/123.mpt </param>
    /// <param name="isInlayPath"> is in Inlay </param>
    public static string GetRealResourcesRootPath(string fileName = "", bool isInlayPath = false)
    {
        // An empty fileName uses the caller's flag; otherwise the version check decides, and
        // isInlayPath is ignored.
        if (fileName == "")
        {
            isLoadInlay = isInlayPath;
        }
        else
        {
            isLoadInlay = isNewestFileInInlay(fileName);
        }
        string path = "";
        if (serverRes)
        {
            path =getUrl();
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (isLoadInlay)
                {
                    path = FIX_ANDROID_P + Application.dataPath + FIX_ANDROID;
                }
                else
                {
                    path = FIX_FILE_PATH + Application.persistentDataPath + FIX_RESOURCE;
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (isLoadInlay)
                {
                    path = FIX_FILE_PATH + Application.dataPath + FIX_WEB;
                }
                else
                {
                    // On Windows, external files live in a folder beside the install directory;
                    // see getLocalResourcePath.
                    path = FIX_FILE_PATH + getLocalResourcePath();
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
            {
                // The web player always loads from the CDN, whatever the inlay decision.
                path =getUrl();
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (isLoadInlay)
                {
                    path = FIX_FILE_PATH + Application.dataPath + FIX_WEB;
                }
                else
                {
                    path = FIX_FILE_PATH + getLocalResourcePath();
                }

            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                if (isLoadInlay)
                {
                    path = FIX_FILE_PATH + Application.dataPath + FIX_IPHONE;
                }
                else
                {
                    path = FIX_FILE_PATH + Application.persistentDataPath + FIX_RESOURCE;
                }
            }
        }

        // fileName is appended as given, so callers pass it with a leading '/'. A root R and
        // "/configs/a.txt" give R + "/configs/a.txt". On an unlisted platform path stays empty and
        // only fileName is returned.
        return path + fileName;
    }

    public static string ResourcesRootPath(string url = "")
    {
        if (serverRes)
        {
            url = getUrl();
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                url = Application.persistentDataPath + FIX_RESOURCE;
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                url = getLocalResourcePath();
            }
            else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
            {
                url = getUrl();
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                url = getLocalResourcePath();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                url = Application.persistentDataPath + FIX_RESOURCE;
            }
        }

        return url;
    }

    public static bool isNewestFileInInlay(string url)
    {
        // When both lists hold the file, the inlay copy is chosen only if its version is newer.
        // Server 3 with inlay 4 gives true; 3 and 3 gives false.
        if (AutoUpdateUtil.allFilesDic.ContainsKey(url) && AutoUpdateUtil.allFilesInlayDic.ContainsKey(url))//我的服务器一定也有该文件和其对应资源内置文件
        {
            if (AutoUpdateUtil.allFilesDic[url].version >= AutoUpdateUtil.allFilesInlayDic[url].version)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {          //这个和我资源服务器中的文件没有对应；或者我服务器没有这个文件
            // A file only in the inlay list returns true. A file in neither list, or only on the
            // server, returns false.
            if (!AutoUpdateUtil.allFilesDic.ContainsKey(url) && AutoUpdateUtil.allFilesInlayDic.ContainsKey(url))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }


    //                                    jar:file://  资源包路径  !/assets/                地址
    private static string FIX_ANDROID_P = "jar:file://";
    private static string FIX_ANDROID = "!/assets/shushanResources";
    private static string FIX_WEB = "/StreamingAssets/shushanResources";
    private static string FIX_IPHONE = "/Raw/shushanResources";

    private static string FIX_ANDROID_S = "!/assets/";
    private static string FIX_WEB_S = "/StreamingAssets/";
    private static string FIX_IPHONE_S = "/Raw/";

    /// <summary>
    /// This joins path directly under the platform's bundled-assets folder, without the
    /// shushanResources folder, and never checks versions or serverRes.
    /// </summary>
    public static string GetInlayFilePath(string path)
    {
        string filePath = "";
        if (Application.platform == RuntimePlatform.Android)
        {
            filePath = FIX_ANDROID_P + Application.dataPath + FIX_ANDROID_S + path;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = FIX_FILE_PATH + Application.dataPath + FIX_IPHONE_S + path;
        }
        else
        {
            filePath = FIX_FILE_PATH + Application.dataPath + FIX_WEB_S + path;
        }
        return filePath;
    }

    public static string getLocalResourcePath()
    {
        string url = "";
        // Drops the last two path segments of dataPath and appends /shushanResources:
        // "C:/game/bin/Game_Data" becomes "C:/game/bin", then "C:/game" + "/shushanResources".
        url = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
        url = url.Substring(0, url.LastIndexOf("/")) + FIX_RESOURCE;
        return url;
    }

    public static string getUrl()
    {
        // The URL is built lazily once, so a later change to ServerConfig.cdn_server shows up only
        // after the serverRootPath setter empties the cache.
        if (serverResourcesPath == "")
        {
            serverResourcesPath = FIX_HTTP + ServerConfig.cdn_server + serverRootPath + FIX_RESOURCE;
        }

        return serverResourcesPath;
    }

    private static string FIX_ANDROID_END = ".ab";
    private static string FIX_WEB_END = ".web";
    private static string FIX_IPHONE_END = ".os";

    /// <summary>
    /// The suffix picks the bundle variant: iPhone gets .os, the Windows player and web player get
    /// .web, and every other platform, editors included, gets .ab. On Android, ModelPath("hero")
    /// gives root + "/roles/hero.ab".
    /// </summary>
    public static string ModelPath(string name, string type = "roles")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + name + FIX_IPHONE_END, false);
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + name + FIX_WEB_END, false);
        }
        else
        {
            return GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + name + FIX_ANDROID_END, false);
        }
    }

    private static string NAME_QUEST_MARK = "?";
    private static string NAME_ATLAS = "toolIcon";

    public static string ModuleAtlasPath(string atlasName, string spriteName, string type = "uiatlas")
    {

        // "toolIcon" is a placeholder atlas: the real atlas name is looked up in the ToolIconUtil
        // table by sprite name. If the lookup returns "toolIcon" again, it was a miss, and a
        // fallback atlas and sprite are used.
        if (atlasName == NAME_ATLAS)
        {
            atlasName = ToolIconUtil.getValue(spriteName);
            if (atlasName == NAME_ATLAS)
            {
                atlasName = "otherToolIcon";
                spriteName = "loaded_icon";
            }
        }
        string path = "";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            path = GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + atlasName + FIX_IPHONE_END, false);
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            path = GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + atlasName + FIX_WEB_END, false);
        }
        else
        {
            path = GetRealResourcesRootPath(FIX_SLANT + type + FIX_SLANT + atlasName + FIX_ANDROID_END, false);
        }
        // The sprite name follows '?', so one string carries both the atlas URL and the sprite, as
        // in ".../uiatlas/otherToolIcon.ab?loaded_icon".
        path = path + NAME_QUEST_MARK + spriteName;

        return path;
    }

    //资源路径相关

    private static string FIX_MAPS = "/maps";
    private static string FIX_AUDIO = "/audio";
    private static string FIX_CONFIGS = "/configs";
    private static string FIX_IMAGES = "/images";
    private static string FIX_ROLES = "/roles";

    private static string FIX_PNG_B = "_b.png";
    private static string FIX_PNG = ".png";
    private static string FIX_U = "/u";
    private static string FIX_ICON = "/icon/";
    private static string FIX_PET_ICON = "/icon/petIcon/";

    public static string GetMapPath(string folder, string fileName)
    {
        return GetRealResourcesRootPath(FIX_MAPS + FIX_SLANT + folder + FIX_SLANT + fileName, false);
    }

    public static string GetAudioPath(string id)
    {
        // The audio suffix rule differs from ModelPath's. The Windows editor gets .ab, and
        // unlisted platforms such as the OS X editor get .os here, whereas ModelPath gives them
        // .ab.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return GetRealResourcesRootPath(FIX_AUDIO + FIX_SLANT + id + FIX_ANDROID_END, false);;
        }
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return GetRealResourcesRootPath(FIX_AUDIO + FIX_SLANT + id + FIX_WEB_END, false); ;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return GetRealResourcesRootPath(FIX_AUDIO + FIX_SLANT + id + FIX_ANDROID_END, false); ;
        }
        else
        {
            return GetRealResourcesRootPath(FIX_AUDIO + FIX_SLANT + id + FIX_IPHONE_END, false);
        }
    }

    public static string GetConfigPath(string path)
    {
        return GetRealResourcesRootPath(FIX_CONFIGS + FIX_SLANT + path, false);
    }

    public static string GetImagesPath(string path)
    {
        return GetRealResourcesRootPath(FIX_IMAGES + FIX_SLANT + path, false);
    }

    public static string GetRolesPath(string fileName)
    {
        return GetRealResourcesRootPath(FIX_ROLES + FIX_SLANT + fileName, false);
    }

    /// <summary>
    /// This always builds a server URL from the cached CDN root, whatever serverRes says.
    /// </summary>
    public static string GetServerFilePath(string path)
    {
        return getUrl() + path;
    }

    public static string GetPlistPath(string path)
    {
        // The host here is fixed rather than taken from ServerConfig.cdn_server, and the result is
        // not cached.
        string serverIp = "res.example";
        return FIX_HTTP + serverIp + serverRootPath + FIX_RESOURCE + path;
    }

    public static string GetMptPath(string path)
    {
        // No folder is added, so path must already begin with '/'.
        return GetRealResourcesRootPath(path, false);
    }

    /// <summary>
    /// This applies the same suffix rule as ModelPath, to a bare name with no root.
    /// </summary>
    public static string getTypeByPlatForm(string name)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return name + FIX_IPHONE_END;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            return name + FIX_WEB_END;
        }
        else
        {
            return name + FIX_ANDROID_END;
        }
    }

    public static string GetHeadPath(int career, int gender, bool isBig)
    {
        string bigOrSmall = isBig ? FIX_PNG_B : FIX_PNG;
        // career and gender are joined as text: career 2, gender 1 and isBig true give
        // "/images/u21_b.png" under the root.
        return GetRealResourcesRootPath(FIX_IMAGES + FIX_U + career + gender + bigOrSmall, false);
    }

    public static string GetNpcHead(long id)
    {
        // An id of 1001 gives "/images/icon/1001.png" under the chosen root.
        return GetRealResourcesRootPath(FIX_IMAGES + FIX_ICON + id + FIX_PNG, false);
    }
    public static string GetPetHeadPath(string petID)
    {
        return GetRealResourcesRootPath(FIX_IMAGES + FIX_PET_ICON + petID + FIX_PNG, false);
    }
}

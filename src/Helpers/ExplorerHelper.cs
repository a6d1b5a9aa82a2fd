/*
 * Wraps System.IO and Process calls for file-system chores: classifying a path as directory, file
 * or neither, and creating or emptying a folder. It also lists one level of children, deletes, and
 * opens a path with its associated program. IsDirectory is the shared first step: HasItems,
 * GetDirectoryChildrenItems and DeleteItem all branch on its result. A path that is neither a
 * folder nor a file makes them return false, return an empty list or do nothing. Failures are
 * logged in CreateDirectory, ignored in OpenWebSite and passed to the caller elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CYSAREX.ControlLib.Helpers
{
    class ExplorerHelper
    {
        /// <summary>
        /// Result of IsDirectory. Its callers treat Others as a path with nothing to list or
        /// delete.
        /// </summary>
        public enum FileType
        {
            Directory,
            File,
            Others
        }
        /// <summary>
        /// 判断目标是文件夹还是文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static ExplorerHelper.FileType IsDirectory(string filePath)
        {
            // The FileInfo constructor throws on an invalid path, so fi is never null below. A path
            // that does not exist makes Attributes return -1 with every bit set, and gives Others.
            FileInfo fi = null;
            try
            {
                fi = new FileInfo(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (fi == null || (int)fi.Attributes == -1)
            {
                return ExplorerHelper.FileType.Others;
            }
            FileAttributes attr = fi.Attributes;
            // Any attribute mix that includes the Directory bit counts as a folder:
            // Directory|Hidden gives Directory, while Archive|ReadOnly gives File.
            if ((attr & FileAttributes.Directory) > 0)
            {
                return ExplorerHelper.FileType.Directory;
            }
            else
            {
                return ExplorerHelper.FileType.File;
            }
        }
        /// <summary>
        /// 在指定路径创建文件夹,如果文件夹已经存在并且writeable是true,先清空后创建
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="writeable"></param>
        public static void CreateDirectory(string directoryPath, bool writeable)
        {
            try
            {
                if (!Directory.Exists(directoryPath))
                    Directory.CreateDirectory(directoryPath);
                else if (writeable)
                {
                    // With writeable set, an existing folder is deleted recursively with all its
                    // contents and then created again empty. The catch only logs, so the caller
                    // cannot tell whether the folder exists afterwards.
                    Directory.Delete(directoryPath, true);
                    Directory.CreateDirectory(directoryPath);
                }
            }
            catch (Exception ex)
            {
                CYSAREX.Common.Helper.LogHelper.WriteExceptionLog("ExplorerHelper.CreateDirectory", ex);
            }
        }
        /// <summary>
        /// 判断路径是否包含文件或者文件夹
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool HasItems(string path)
        {
            bool bHasItems = false;
            try
            {
                // A file or a missing path skips the listing and returns false. Exceptions from
                // IsDirectory or from the listing reach the caller.
                FileType type = IsDirectory(path);
                if (type == FileType.Directory)
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    // Files and subfolders both count.
                    if (di.GetFileSystemInfos().Length > 0)
                        bHasItems = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bHasItems;
        }

        /// <summary>
        /// 获取指定目录下(只向下一层)的文件夹列表或者文件列表
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="isGetDirectoryItems"></param>
        /// <param name="isGetFileItems"></param>
        /// <param name="isGetHiddenItems"></param>
        /// <returns></returns>
        public static List<FileSystemInfo> GetDirectoryChildrenItems(string directoryPath, bool isGetDirectoryItems, bool isGetFileItems, bool isGetHiddenItems)
        {
            List<FileSystemInfo> childrenItems = new List<System.IO.FileSystemInfo>();
            try
            {
                FileType type = IsDirectory(directoryPath);
                if (type == FileType.Directory)//文件夹下面获取文件列表
                {
                    DirectoryInfo di = new DirectoryInfo(directoryPath);
                    // Folders are added before files, so with both flags set the list holds every
                    // directory first. With both flags false it stays empty.
                    if (isGetDirectoryItems)
                    {
                        if (isGetHiddenItems)
                            childrenItems.AddRange(di.GetDirectories());
                        else
                        {
                            foreach (DirectoryInfo dirInfo in di.GetDirectories())
                            {
                                // Only the Hidden bit is tested, so a folder with System but not
                                // Hidden is kept, while any folder with Hidden is skipped.
                                if ((dirInfo.Attributes & FileAttributes.Hidden) == 0)
                                    childrenItems.Add(dirInfo);
                            }
                        }
                    }
                    if (isGetFileItems)
                    {
                        if (isGetHiddenItems)
                            childrenItems.AddRange(di.GetFiles());
                        else
                        {
                            foreach (FileInfo fileInfo in di.GetFiles())
                            {
                                if ((fileInfo.Attributes & FileAttributes.Hidden) == 0)
                                    childrenItems.Add(fileInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return childrenItems;
        }
        public static void DeleteItem(string itemPath)
        {
            try
            {
                // Others matches no case, so the method returns without deleting anything. A
                // folder is deleted together with everything under it.
                FileType type = IsDirectory(itemPath);
                switch (type)
                {
                    case FileType.Directory:
                        Directory.Delete(itemPath, true);
                        break;
                    case FileType.File:
                        File.Delete(itemPath);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 用系统默认程序打开网址、文件或文件夹
        /// </summary>
        /// <param name="url"></param>  url网址
        public static void OpenWebSite(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            try
            {
                // Any exception from Process.Start is swallowed, so the caller gets no sign that
                // nothing opened. Null or empty input returns before the call.
                Process.Start(url);
            }
            catch (System.Exception)
            {
            }
        }
        public static void OpenFileWithSystemTool(string path)
        {
            // Shares OpenWebSite's handling: empty paths are ignored and start failures are
            // swallowed.
            OpenWebSite(path);
        }
    }
}

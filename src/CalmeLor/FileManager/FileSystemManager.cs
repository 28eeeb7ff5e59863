/*
 * Lists, creates, copies, moves and deletes folders and files beneath a root directory for a
 * file-manager page, returning name and full-path pairs. The root is one static field shared by
 * every request: SetRootPath stores it without a trailing separator, and GetRootPath falls back to
 * the site folder. Paths are built by joining with a backslash, and they are compared after Key
 * normalizes the separators, with letter case ignored.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
namespace CalmeLor.FileManager
{
    /// <summary>
    /// 文件管理器的一行:名称与完整路径
    /// </summary>
    public class FileSystemItem
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public FileSystemItem(string name, string fullName) { Name = name; FullName = fullName; }
    }

    /// <summary>
    /// 文件管理器:根目录之下的文件夹与文件操作,路径以 "\\" 连接(与页面的拼接、拆分一致)
    /// </summary>
    public static class FileSystemManager
    {
        private static string rootPath;

        public static void SetRootPath(string path)
        {
            // Trimming keeps later path + "\\" + name joins from doubling a separator.
            rootPath = path.TrimEnd('\\', '/');
        }

        /// <summary>根目录;未设置或 FileManager_root 为 "*" 时是整个网站</summary>
        public static string GetRootPath()
        {
            // The setting is read on every call, so "*" overrides any stored root.
            if (rootPath == null || ConfigurationManager.AppSettings["FileManager_root"] == "*")
            {
                return HttpRuntime.AppDomainAppPath.TrimEnd('\\', '/');
            }
            return rootPath;
        }

        public static List<FileSystemItem> GetItems()
        {
            return GetItems(GetRootPath());
        }

        /// <summary>Root、Superior(上级,不超过根目录)两行,然后是文件夹与文件</summary>
        public static List<FileSystemItem> GetItems(string path)
        {
            path = path.TrimEnd('\\', '/');
            string root = GetRootPath();
            string superior = root;
            // Superior is the parent only when path lies strictly below root; root itself or a
            // path outside it gets root. With root C:\site, C:\site\a\b gives C:\site\a and
            // C:\site gives C:\site; the trailing "/" keeps C:\site2 from counting as inside
            // C:\site.
            if (Key(path).StartsWith(Key(root) + "/", StringComparison.OrdinalIgnoreCase))
            {
                superior = path.Substring(0, path.LastIndexOfAny(new char[] { '\\', '/' }));
            }
            List<FileSystemItem> items = new List<FileSystemItem>();
            items.Add(new FileSystemItem("Root", root));
            items.Add(new FileSystemItem("Superior", superior));
            DirectoryInfo dir = new DirectoryInfo(path);
            // Folders are listed before files, each in the order the file system returns them.
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                items.Add(new FileSystemItem(d.Name, path + "\\" + d.Name));
            }
            foreach (FileInfo f in dir.GetFiles())
            {
                items.Add(new FileSystemItem(f.Name, path + "\\" + f.Name));
            }
            return items;
        }

        public static void CreateFolder(string name, string parentName)
        {
            Directory.CreateDirectory(parentName + "\\" + name);
        }

        /// <summary>新建空文件,已有同名文件时不动它</summary>
        public static void CreateFile(string name, string parentName)
        {
            string file = parentName + "\\" + name;
            if (!File.Exists(file))
            {
                SystemCms.CreateFile(file, "");
            }
        }

        public static void DeleteFolder(string path)
        {
            // Recursive, so the contents go too; a missing folder throws.
            Directory.Delete(path, true);
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>复制整个文件夹;目标是它自己或在它里面时不复制</summary>
        public static void CopyFolder(string source, string destination)
        {
            string from = Key(source);
            string to = Key(destination);
            // Copying into itself or a descendant would keep finding the folder it just created,
            // so those targets are refused: C:\a to C:\a\b returns at once, while C:\a to C:\ab
            // goes ahead.
            if (string.Equals(from, to, StringComparison.OrdinalIgnoreCase) || to.StartsWith(from + "/", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            DirectoryInfo dir = new DirectoryInfo(source);
            Directory.CreateDirectory(destination);
            foreach (FileInfo f in dir.GetFiles())
            {
                // Files already at the destination are overwritten.
                f.CopyTo(destination + "\\" + f.Name, true);
            }
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                CopyFolder(source + "\\" + d.Name, destination + "\\" + d.Name);
            }
        }

        public static void MoveFolder(string oldPath, string newPath)
        {
            // Directory.Move and File.Move throw when the target already exists.
            Directory.Move(oldPath, newPath);
        }

        public static void MoveFile(string oldPath, string newPath)
        {
            File.Move(oldPath, newPath);
        }

        // 比较用:统一分隔符,去掉结尾的分隔符
        private static string Key(string path)
        {
            return path.Replace('\\', '/').TrimEnd('/');
        }
    }
}

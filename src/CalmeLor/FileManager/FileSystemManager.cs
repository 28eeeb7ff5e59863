using System;
using System.Collections.Generic;
namespace CalmeLor.FileManager
{
    // SKELETON: to be written
    public class FileSystemItem { public string Name { get; set; } public string FullName { get; set; } }
    public static class FileSystemManager
    {
        public static void SetRootPath(string path) { throw new NotImplementedException(); }
        public static string GetRootPath() { throw new NotImplementedException(); }
        public static List<FileSystemItem> GetItems() { throw new NotImplementedException(); }
        public static List<FileSystemItem> GetItems(string path) { throw new NotImplementedException(); }
        public static void CreateFolder(string name, string parentName) { throw new NotImplementedException(); }
        public static void CreateFile(string name, string parentName) { throw new NotImplementedException(); }
        public static void DeleteFolder(string path) { throw new NotImplementedException(); }
        public static void DeleteFile(string path) { throw new NotImplementedException(); }
        public static void CopyFolder(string source, string destination) { throw new NotImplementedException(); }
        public static void MoveFolder(string oldPath, string newPath) { throw new NotImplementedException(); }
        public static void MoveFile(string oldPath, string newPath) { throw new NotImplementedException(); }
    }
}

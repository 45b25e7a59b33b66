using System;
using System.IO;
using System.Web;

namespace telvoFen.Helper
{
    public static class CommonHelper
    {
        // Site settings (Constructor/Edit): the site starts public, in Vietnamese.
        public static bool Public = true;
        public static bool English = false;

        // URL path of the upload folder (~/Content/Upload).
        public static string virtualPath = "/Content/Upload/";

        // A new unique name for the upload, keeping its extension, as a URL under urlImage.
        public static string getFileName(HttpPostedFileBase file, string urlImage)
        {
            return urlImage + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
        }

        // The file in folder that such a URL names.
        public static string savePath(string url, string folder)
        {
            return Path.Combine(folder, Path.GetFileName(url ?? ""));
        }

        public static void deleteUpload(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}

using Verse;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace NoGenshin
{
    // 模组类（自动启动）
    public class NoGenshinMod : Mod
    {
        /// <summary>
        /// Only these drive letters are checked, and absent drives are skipped.
        /// </summary>
        private readonly string[] drives = new[] { "C", "D", "E", "F", "G", "H", "I" };

        public NoGenshinMod(ModContentPack content) : base(content)
        {
            Log.Message("[NoGenshin] 检测中...");
            if (CheckAllDriveHasGenshin())
            {
                Log.Error("[NoGenshin] 检测到原神，1秒后强制关闭！");
                // The kill runs on a new thread, so the constructor returns at once and the
                // one-second wait doesn't block loading.
                new Thread(() =>
                {
                    Thread.Sleep(1000);
                    Process.GetCurrentProcess().Kill();
                }).Start();
            }
        }

        private bool CheckAllDriveHasGenshin()
        {
            foreach (var drive in drives)
            {
                string driveRoot = drive + ":\\";
                if (!Directory.Exists(driveRoot)) continue;

                string[] searchPaths = {
                    driveRoot,
                    Path.Combine(driveRoot, "Games"),
                    Path.Combine(driveRoot, "Game"),
                    Path.Combine(driveRoot, "GAME"),
                    Path.Combine(driveRoot, "Program Files"),
                    Path.Combine(driveRoot, "Program Files (x86)")
                };

                foreach (var basePath in searchPaths)
                {
                    if (!Directory.Exists(basePath)) continue;

                    // Returns on the first match, so later folders and drives go unsearched.
                    if (File.Exists(Path.Combine(basePath, "YuanShen.exe"))) return true;

                    string mihoyoPath = Path.Combine(basePath, "miHoYo Launcher");
                    if (Directory.Exists(mihoyoPath))
                        if (File.Exists(Path.Combine(mihoyoPath, "launcher.exe"))) return true;
                }
            }
            // Reached only when no listed folder on any existing drive held either file.
            return false;
        }
    }
}

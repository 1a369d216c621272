using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using App.Strings;

namespace Launcher.Services
{
    /// <summary>
    /// Deletes the game files that the cleanup list names, one path a line, relative to the
    /// launcher's folder. A failed download ends the task with its exception.
    /// </summary>
    public class Github_Client_File_Util
    {
        public async Task CleanupAsync()
        {
            string list;
            using (HttpClient httpClient = new HttpClient())
            {
                list = await httpClient.GetStringAsync(StringTable.CleanupListUrl());
            }
            foreach (string line in list.Split('\n'))
            {
                string name = line.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
}

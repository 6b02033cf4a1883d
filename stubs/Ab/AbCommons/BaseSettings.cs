// Stand-in for the maker's AbCommons library: settings that save and load themselves as JSON at
// their path, and keep the first-start date from which the trial is counted.
using System;
using System.IO;
using AbCommons.Interfaces;
using Newtonsoft.Json;

namespace AbCommons.Models
{
    public abstract class BaseSettings : ISettings
    {
        /// <summary>
        /// Length of the trial in days, counted from FirstStart.
        /// </summary>
        public const int TrialDays = 30;

        private string _path;

        protected BaseSettings()
        {
        }

        protected BaseSettings(string path)
        {
            _path = path;
        }

        public DateTime FirstStart { get; set; } = DateTime.Now;

        [JsonIgnore]
        public int DaysLeft => Math.Max(0, Math.Min(TrialDays, TrialDays - (int)(DateTime.Now - FirstStart).TotalDays));

        [JsonIgnore]
        public bool IsExpired => DaysLeft == 0;

        /// <summary>
        /// A missing file loads as new settings, which keep this path for Save.
        /// </summary>
        public static T Load<T>(string path) where T : BaseSettings, new()
        {
            var settings = File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : new T();
            settings._path = path;
            return settings;
        }

        public void Save()
        {
            File.WriteAllText(_path, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}

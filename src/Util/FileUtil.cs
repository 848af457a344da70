using System;
using System.IO;
using System.Xml.Serialization;

namespace Retail.Util
{
    /// <summary>
    /// 파일 Util: ini 파일, 저장된 설정 Object, 버전 비교
    /// </summary>
    public class FileUtil
    {
        #region Instance
        private static readonly FileUtil m_Instance = new FileUtil();
        public static FileUtil Instance { get { return m_Instance; } }
        private FileUtil() { }
        #endregion

        /// <summary>
        /// ini 파일의 [section] key=value 값을 읽는다. 파일, section 또는 key가 없으면 빈 문자열.
        /// </summary>
        public string ReadIniFile(string section, string key, string filepath)
        {
            if (!File.Exists(filepath)) return string.Empty;

            string current = string.Empty;
            foreach (string rawline in File.ReadAllLines(filepath))
            {
                string line = rawline.Trim();
                if (line.Length == 0 || line.StartsWith(";")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int index = line.IndexOf('=');
                if (index > 0 && current.Equals(section, StringComparison.OrdinalIgnoreCase)
                    && line.Substring(0, index).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(index + 1).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// XML로 저장된 Object를 읽는다. 파일이 없거나 T로 읽을 수 없으면 null.
        /// </summary>
        public object ReadFileObject<T>(string filepath)
        {
            try
            {
                if (!File.Exists(filepath)) return null;
                using (FileStream stream = File.OpenRead(filepath))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// 버전(1.0.0.0) 비교. 0: 같음, 1: version1이 낮음, 2: version1이 높음 (major.minor에서 차이),
        /// 3: version1이 낮음, 4: version1이 높음 (build.revision에서 차이), -1: 버전 형식이 아님.
        /// majoronly이면 major.minor만 비교한다.
        /// </summary>
        public int VersionCompare(string version1, string version2, bool majoronly = false)
        {
            Version v1, v2;
            if (!Version.TryParse(version1, out v1) || !Version.TryParse(version2, out v2)) return -1;

            int major = new Version(v1.Major, v1.Minor).CompareTo(new Version(v2.Major, v2.Minor));
            if (major != 0) return major < 0 ? 1 : 2;
            if (majoronly) return 0;

            int minor = v1.CompareTo(v2);
            if (minor == 0) return 0;
            return minor < 0 ? 3 : 4;
        }
    }
}

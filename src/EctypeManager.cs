/*
 * Keeps one shared set of Ectype objects in memory, keyed by name, and moves them to and from
 * disk. Load rebuilds the set from the XML files in one folder, and the lookup and edit methods
 * then work on that dictionary. The static helpers write a single object as XML through
 * XmlSerializer or through the Ectype's own Write and ToLua methods. They do not touch the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using LuaInterface;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    class EctypeManager
    {
        /// <summary>
        /// Created once when the type initializes. The Instance property returns this same object,
        /// so every caller shares one dictionary.
        /// </summary>
        public static readonly EctypeManager m_Instance = new EctypeManager();

        /// <summary>
        /// The key is Ectype.Name. FindEctype instead searches the values by FilePath.
        /// </summary>
        public Dictionary<string, Ectype> m_Ectypes = new Dictionary<string, Ectype>();

        public static EctypeManager Instance
        {
            get { return m_Instance; }
        }

        public static void ExportAll()
        {
            foreach (var r in Instance.m_Ectypes.Values)
            {
            }
        }

        public bool Load(string folderPath)
        {
            // The dictionary is cleared first, so a reload replaces the earlier set instead of
            // merging into it.
            m_Ectypes.Clear();

            // Every top-level file is tried, whatever its extension. A file that does not
            // deserialize as an Ectype throws, and the catch below skips it.
            foreach (string f in Directory.GetFiles(folderPath, "*", SearchOption.TopDirectoryOnly))
            {
                Ectype ectype;
                try
                {
                    ectype = LoadFromXml(f, typeof(Ectype)) as Ectype;
                }
                catch
                {
                    continue;
                }
                if (ectype != null)
                {
                    // When two files share a Name, the first in GetFiles order is kept and the
                    // later one is dropped without notice.
                    if (!m_Ectypes.ContainsKey(ectype.Name))
                    {
                        m_Ectypes.Add(ectype.Name, ectype);
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Returns null when the file does not exist. Deserialization exceptions are not caught
        /// here, and Load relies on them to skip bad files.
        /// </summary>
        public static object LoadFromXml(string filePath, Type type)
        {
            object obj = null;
            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(type);
                    obj = xmlSerializer.Deserialize(sr);
                }
            }
            return obj;
        }


        public static void SaveToFile(string filePath, object sourceObj)
        {
            // A null, empty or whitespace-only path, or a null object, returns without creating a
            // file.
            if (string.IsNullOrEmpty(filePath) || filePath.Trim().Length == 0 || sourceObj == null)
                return;

            // The runtime type is used, so a derived object is serialized with its own members
            // rather than only those of the declared type.
            Type t = sourceObj.GetType();
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(t);
                xmlSerializer.Serialize(sw, sourceObj);
            }
        }
        //保存为xml文件
        public static void SaveToXml(String filePath, Ectype ectype)
        {
            if (string.IsNullOrEmpty(filePath) || filePath.Trim().Length == 0 || ectype == null)
                return;
            MessageBox.Show(filePath);
            // CreateText creates the file or truncates an existing one, and Ectype.Write then
            // fills it.
            using (StreamWriter sw = File.CreateText(filePath))
            {
                ectype.Write(sw);
            }
        }

        //保存为lua文件
        public static void SaveToLua(string filePath, object sourceObj)
        {
            if (string.IsNullOrEmpty(filePath) || filePath.Trim().Length == 0 || sourceObj == null)
                return;

            MessageBox.Show(filePath);
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                (sourceObj as Ectype).ToLua(sw);
            }
        }


        /// <summary>
        /// This matches against FilePath rather than Name. It is a linear scan and returns the
        /// first match.
        /// </summary>
        public Ectype FindEctype(string filePath)
        {
            foreach (Ectype ectype in m_Ectypes.Values)
            {
                if (ectype.FilePath == filePath)
                    return ectype;
            }
            return null;
        }

        public Ectype GetEctype(string Name)
        {
            // Returns null for an unknown name instead of throwing.
            if (m_Ectypes.ContainsKey(Name))
                return m_Ectypes[Name];
            return null;
        }

        public void RemoveEctype(string Name)
        {
            if (m_Ectypes.ContainsKey(Name))
                m_Ectypes.Remove(Name);
        }

        public bool ContainsEctype(string Name)
        {
            return m_Ectypes.ContainsKey(Name);
        }

        public Ectype AddEctype(string Name)
        {
            // Any entry already stored under this name is replaced by a fresh Ectype. The key
            // comes from the argument, not from the new object.
            m_Ectypes[Name] = new Ectype();
            return m_Ectypes[Name];
        }

        public void ModifyEctype(Ectype ectype)
        {
            // Stored under the object's current Name. If the name changed, the entry under the old
            // key stays in the dictionary.
            if (ectype != null)
                m_Ectypes[ectype.Name] = ectype;
        }

        public bool ExportEctypeData(List<uint> ectypeIds, string filepath)
        {
            // A null or empty list returns false before any file is created.
            if (ectypeIds == null || ectypeIds.Count < 1)
                return false;

            StreamWriter writer = null;
            try
            {
                // false means an existing file is overwritten. The first line holds the id count
                // followed by a newline.
                writer = new StreamWriter(filepath, false);
                writer.Write(ectypeIds.Count.ToString() + "\n");
                for (int i = 0; i < ectypeIds.Count; ++i)
                {
                }
            }
            catch
            {
                // On any exception the writer is closed if it was opened, and false is returned.
                if (writer != null)
                    writer.Close();
                return false;
            }

            writer.Close();
            return true;
        }
    }
}

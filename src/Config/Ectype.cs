/*
 * Root object of a dungeon definition, serialized by XmlSerializer under the Ectype element and
 * also written by hand as XML-like text and as a Lua table. It owns a list of environment entries
 * and a list of layouts. The public list fields are hidden from the serializer, which reads and
 * writes them through array properties instead. A new instance starts with two layouts, built with
 * 0 and 1. Write and ToLua walk the environments first and then the layouts, handing each
 * element's body to that element's own Write or ToLua.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlRootAttribute("Ectype")]
    public class Ectype
    {
        public Ectype()
        {
            // Layouts 0 and 1 exist from the start. When XmlSerializer fills the Layouts array
            // property it calls the setter, which replaces the whole list, so a loaded file keeps
            // only the layouts it contains.
            Layout enterLayout = new Layout(0);
            Layout exitLayout = new Layout(1);
            m_Layouts.Add(enterLayout);
            m_Layouts.Add(exitLayout);
        }
        #region 属性
        /// <summary>
        /// Post-increment hands out 1, 2, 3 and so on across calls, since actionID starts at 1. The
        /// counter is private, so XmlSerializer skips it and it restarts at 1 on a loaded instance.
        /// </summary>
        public int ActionID()
        {
            return actionID++;
        }
        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        private int storyExitScene;
        public int StoryExitScene
        {
            get { return storyExitScene; }
            set { storyExitScene = value; }
        }

        private Vector2 storyExitPosition = new Vector2();
        public Vector2 StoryExitPosition
        {
            get { return storyExitPosition; }
            set { storyExitPosition = value; }
        }
        int actionID = 1;
        [System.Xml.Serialization.XmlIgnore]
        public List<Enviroment> m_Enviroment = new List<Enviroment>();
        public Enviroment[] Enviroment
        {
            // The getter returns a new array on each call, so assigning into that array's slots
            // does not change the list; add entries through AddEnviroment instead.
            get { return m_Enviroment.ToArray(); }
            // A null assignment produces an empty list rather than null.
            set { m_Enviroment = (value == null) ? new List<Enviroment>() : value.ToList(); }
        }
        /// <summary>
        /// Static, so it is shared by every Ectype, and XmlSerializer does not write it because it
        /// skips static members.
        /// </summary>
        public static int m_IGuideInfoIndex;

        private int m_EctypeID;//副本的ID
        public int EctypeID
        {
            get { return m_EctypeID; }
            set { m_EctypeID = value; }
        }

        private string m_FilePath;
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<Layout> m_Layouts = new List<Layout>();
        public Layout[] Layouts
        {
            get
            {
                return m_Layouts.ToArray();
            }
            set
            {
                // Same null handling as Enviroment: assigning null leaves an empty list.
                m_Layouts = (value == null) ? new List<Layout>() : value.ToList();
            }
        }

        private double m_EndRotation;
        public double EndRotation
        {
            get
            {
                return m_EndRotation;
            }
            set
            {
                m_EndRotation = value;
            }
        }
        #endregion
        #region 方法
        /// <summary>
        ///     增加一个版面
        /// </summary>
        public void AddLayout(Layout newLayout)
        {
            m_Layouts.Add(newLayout);
        }
        /// <summary>
        ///     移除一个版面
        /// </summary>
        public void RemoveLayout(Layout layout)
        {
            m_Layouts.Remove(layout);
        }

        /// <summary>
        ///     增加一个环境变量
        /// </summary>
        public void AddEnviroment(Enviroment env)
        {
            m_Enviroment.Add(env);
        }
        #endregion
        /// <summary>
        /// Produces two brace groups, environments then layouts, with a comma after every element.
        /// For example, two layouts a and b give {}{a,b,}, where a and b are the layouts' own
        /// ToString text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            foreach (Enviroment envi in m_Enviroment)
            {
                sb.Append(envi).Append(",");
            }
            sb.Append("}");

            sb.Append("{");
            foreach (Layout layout in m_Layouts)
            {
                sb.Append(layout).Append(",");
            }
            sb.Append("}");
            return sb.ToString();
        }

        public void Write(TextWriter tw)
        {
            // Counter is reset before any event is written, so each call starts from Counter's
            // reset state rather than continuing from an earlier write.
            Counter.Reset();
            tw.WriteLine("<data>");
            tw.WriteLine("<!--副本ID-->");
            tw.WriteLine("<id>{0}</id>", m_EctypeID);
            tw.WriteLine("<storyexitscene>{0}</storyexitscene>", storyExitScene);
            tw.WriteLine("<storyexitposition>");
            storyExitPosition.Write(tw);
            tw.WriteLine("</storyexitposition>");
            tw.WriteLine("<exitrotation>{0}</exitrotation>", EndRotation);
            tw.WriteLine("<!--环境变量-->");
            tw.WriteLine("<enviroments>");
            foreach (var v in m_Enviroment)
            {
                // The type attribute names the element's runtime class, which may be a subclass
                // rather than Enviroment itself.
                tw.WriteLine("<item type = \"{0}\">", v.GetType().Name);
                v.Write(tw);
                tw.WriteLine("</item>");
            }
            tw.WriteLine("</enviroments>");
            tw.WriteLine("<!--版面列表-->");
            tw.WriteLine("<layouts>");
            foreach (var v in m_Layouts)
            {
                tw.WriteLine("<item type = \"{0}\">", v.GetType().Name);
                v.Write(tw);
                tw.WriteLine("</item>");
            }
            tw.WriteLine("</layouts>");
            tw.WriteLine("</data>");
        }

        public void ToLua(StreamWriter sw)
        {
            // Top-level keys sit at one tab, each list entry's braces at two and its fields at
            // three, matching the tabCount passed to the elements.
            int tabCount = 1;
            sw.Write("return {\n");
            // startPoint is always emitted as an empty table.
            sw.Write(LuaManager.Tabs(tabCount) + "startPoint = {\n");
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");

            sw.Write(LuaManager.Tabs(tabCount) + "enviroments = {\n");
            foreach (var v in m_Enviroment)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                v.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write(LuaManager.Tabs(tabCount) + "layouts = {\n");
            foreach (var v in m_Layouts)
            {
                sw.Write(LuaManager.Tabs(tabCount + 1) + "{\n");
                v.ToLua(sw, tabCount + 2);
                sw.Write(LuaManager.Tabs(tabCount + 1) + "},\n");
            }
            sw.Write(LuaManager.Tabs(tabCount) + "},\n");
            sw.Write("}\n");
        }
    }
}

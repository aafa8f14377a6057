/*
 * Event that plays a named CG with a skip flag, created by ExeEvents.Create for PLAYCG. The name
 * is stored as a string and the flag as a bool.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(PlayCG))]
    public class PlayCG : ExeEvents
    {
        private string m_CGID;
        private bool m_bCanSkip;

        public string CGID
        {
            get { return m_CGID; }
            set { m_CGID = value; }
        }

        public bool BCanSkip
        {
            get { return m_bCanSkip; }
            set { m_bCanSkip = value; }
        }

        public PlayCG()
        {
        }

        public PlayCG(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_CGID = (string)objs[0];
            // Slot 0 must be a string or null and slot 1 a boxed bool; anything else throws
            // InvalidCastException.
            m_bCanSkip = (bool)objs[1];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_CGID.ToString() + "\n");
            // bool.ToString writes a capitalized True or False here.
            sw.Write(m_bCanSkip.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("CG_NAME={0},CanSkip={1}", m_CGID, m_bCanSkip.ToString());
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // The name is quoted as a Lua string.
            sw.Write(LuaManager.Tabs(tabCount) + "name = \"" + m_CGID + "\",\n");
            // ToLower turns True into true, so the value is a Lua boolean literal.
            sw.Write(LuaManager.Tabs(tabCount) + "canSkip = " + m_bCanSkip.ToString().ToLower() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--CG name-->");
            tw.WriteLine("<name>{0}</name>", m_CGID);
            tw.WriteLine("<!--是否可以跳过-->");
            // The XML output keeps the capitalized True or False from composite formatting.
            tw.WriteLine("<canskip>{0}</canskip>", m_bCanSkip);
        }
    }
}

/*
 * Event that names a timer id to stop, created by ExeEvents.Create for STOPTIMER. Alter reads the
 * id from objs[0], and each writer adds it after the ExeEvents header.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(StopTimer))]
    public class StopTimer : ExeEvents
    {
        private int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public StopTimer()
        {
        }

        /// <summary>
        /// Global and Type are set before Alter reads the id.
        /// </summary>
        public StopTimer(EventType type, bool global, object[] objs)
        {
            Global = global;
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // objs[0] must be a boxed int.
            m_ID = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("id={0}" , m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Only the id is written, under the same Lua key id that OnceTimer and CirculateTimer
            // use for their timer id.
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
    
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--计时器ID-->");
            tw.WriteLine("<id>{0}</id>", m_ID);
        }
    }
}

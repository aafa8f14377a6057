/*
 * Condition bound to a timer by its integer id, built by ExeCondition.Create for TIMER and written
 * after the base condition type in every output format.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(ConditionTimer))]
    public class ConditionTimer : ExeCondition
    {
        /// <summary>
        /// Public field alongside the ID property; both read and write the same stored value.
        /// </summary>
        public int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public ConditionTimer()
        {
        }

        public ConditionTimer(ExeConditionsType type, object[] objs)
        {
            this.Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            // objs[0] must be a boxed int; any further elements are ignored.
            m_ID = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("TimerID={0}", m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // Uses the same id key as Controller, so in Lua the two are told apart only by the
            // type line the base writes.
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

/*
 * Condition that refers to a controller by integer id; ExeCondition.Create builds it for
 * CONTROLLER, and each output adds that id after the base type entry.
 */
using System;
using System.IO;

namespace MMOEctypeEditor.Config
{
    [System.Xml.Serialization.XmlInclude(typeof(Controller))]
    public class Controller : ExeCondition
    {
        private int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// Type is set before Alter, so the instance is complete once Alter has read objs[0] as an
        /// int.
        /// </summary>
        public Controller(ExeConditionsType type, object[] objs)
        {
            Type = type;
            Alter(objs);
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            m_ID = (int)objs[0];
        }

        public Controller()
        {
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            // In the line export the id is the second line, right after the numeric condition type
            // written by the base.
            sw.Write(m_ID.ToString() + "\n");
        }

        public override string Info()
        {
            return base.Info() + string.Format("id={0}", m_ID);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            sw.Write(LuaManager.Tabs(tabCount) + "id = " + m_ID.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--控制器ID-->");
            // The base ExeCondition.Write writes nothing, so only this comment line and the id
            // element appear for a controller condition.
            tw.WriteLine("<id>{0}</id>", m_ID);
        }
    }
}

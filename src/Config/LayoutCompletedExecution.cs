/*
 * Condition that holds one layout id, read from objs[0] by Alter and written after the base type
 * entry in every output.
 */
using System.IO;

namespace MMOEctypeEditor.Config
{
    /// <summary>
    /// Fires once the layout with this id has finished.
    /// </summary>
    public class LayoutCompletedExecution : ExeCondition
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Sets Type first; Alter then reads objs[0], which must be a boxed int.
        /// </summary>
        public LayoutCompletedExecution(ExeConditionsType type, object[] objs)
        {
            Type = type;
            Alter(objs);
        }

        public LayoutCompletedExecution()
        {
        }

        public override void Alter(object[] objs)
        {
            base.Alter(objs);
            id = (int)objs[0];
        }

        public override void Export(StreamWriter sw)
        {
            base.Export(sw);
            sw.Write(id.ToString() + "\n");
        }

        public override string Info()
        {
            // Info spaces the pair, for example layout_id = 5, unlike the id=5 form of the other
            // conditions.
            return base.Info() + string.Format("layout_id = {0}", id);
        }

        public override void ToLua(StreamWriter sw, int tabCount)
        {
            base.ToLua(sw, tabCount);
            // The id is keyed layoutID in Lua and layoutid in the XML form, not id as in
            // Controller or ConditionTimer.
            sw.Write(LuaManager.Tabs(tabCount) + "layoutID = " + id.ToString() + ",\n");
        }

        public override void Write(TextWriter tw)
        {
            base.Write(tw);
            tw.WriteLine("<!--版面ID-->");
            tw.WriteLine("<layoutid>{0}</layoutid>", id);
        }
    }
}

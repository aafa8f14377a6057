/*
 * Holds a skill id and a weight. Info formats the pair for display and Write emits them as skillid
 * and weight elements.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(SkillInfo))]
    public class SkillInfo
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        private int m_SkillID;

        /// <summary>
        /// 权重
        /// </summary>
        private double m_Weight;

        public int SkillID
        {
            get { return m_SkillID; }
            set { m_SkillID = value; }
        }

        public double Weight
        {
            get { return m_Weight; }
            set { m_Weight = value; }
        }

        /// <summary>
        /// This class has no parameterless constructor, so XmlSerializer cannot handle it at all.
        /// </summary>
        public SkillInfo(int skillid, double weight)
        {
            // Values go through the properties, which simply store them.
            SkillID = skillid;
            Weight = weight;
        }

        public String Info()
        {
            // Gives text such as "skillid=7,weight=0.5"; the double uses the current culture's
            // number format.
            return String.Format("skillid={0},weight={1}",SkillID,Weight);
        }

        public void Write(TextWriter tw)
        {
            // The weight is formatted with the writer's FormatProvider, so its decimal separator
            // follows that culture.
            tw.WriteLine("<skillid>{0}</skillid>", SkillID);
            tw.WriteLine("<weight>{0}</weight>", this.Weight);
        }
    }
}

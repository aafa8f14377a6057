/*
 * Pairs a profession id with a CG name. Its public properties and parameterless constructor let
 * XmlSerializer round-trip it, and Write emits the pair as key and value elements.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
    [XmlInclude(typeof(MapProCG))]
    public class MapProCG
    {
        private int m_ProfessionID;

        private string m_CGName;

        public int ProfessionID
        {
            get { return m_ProfessionID; }
            set { m_ProfessionID = value; }
        }

        public string CGName
        {
            get { return m_CGName; }
            set { m_CGName = value; }
        }

        public MapProCG()
        {
        }

        /// <summary>
        /// Sets the two values through the properties.
        /// </summary>
        public MapProCG(int id,string name)
        {
            ProfessionID = id;
            CGName = name;
        }

        public String Info()
        {
            // Single-line text of the form "id=3,name=abc" for display.
            return String.Format("id={0},name={1}",ProfessionID.ToString(),CGName);
        }

        public void Write(TextWriter tw)
        {
            tw.WriteLine("<key>{0}</key>", ProfessionID);
            tw.WriteLine("<value>{0}</value>", CGName);
        }
    }
}

/*
 * Holds one mineral-collection entry: a mineral id, an environment variable name and a count. Info
 * gives a one-line summary and Write emits the three values as commented elements.
 */
using System;
using System.IO;

using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
    //副本采集成就辅助类
    public class MissionCollectMineral
    {
        private int mineralid;
        private string enviroment;
        private int count;

        public int MineralID
        {
            get { return this.mineralid; }
            set { this.mineralid = value; }
        }

        public string Enviroment
        {
            get { return this.enviroment; }
            set { this.enviroment = value; }
        }

        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }

        public String Info(){
            // The string already ends in a newline, so callers that join several entries need not
            // add one.
            return String.Format("id = {0} ,enviroment = {1} ,count={2}\n", this.mineralid,this.enviroment,this.count);
        }

        /// <summary>
        /// Each value is preceded by an XML comment line, and the element order is mineralid,
        /// enviroment, count.
        /// </summary>
        public void Write(TextWriter tw)
        {
            tw.WriteLine("<!--怪物ID-->");
            tw.WriteLine("<mineralid>{0}</mineralid>", mineralid);
            tw.WriteLine("<!--环境变量-->");
            tw.WriteLine("<enviroment>{0}</enviroment>", enviroment);
            tw.WriteLine("<!--数量-->");
            tw.WriteLine("<count>{0}</count>", count);
        }
    }
}

/*
 * Plain record of one kill-monster mission: monster id, an environment string and a count. Info
 * gives one newline-terminated line, such as id = 3 ,enviroment = x ,count=5, and
 * KillMonster.Write wraps each mission's Write output in an item element.
 */
using System.IO;
using System.Xml.Serialization;

namespace MMOEctypeEditor.Config
{
public class MissionKillMonster{ 
    int monsterid;
    public int Monsterid
    {
        get { return monsterid;}
        set { monsterid = value;}        
    }

    string enviroment;
    public string Enviroment
    {
        get {return enviroment;}
        set {enviroment = value;}        
    }
    int count;
    public int Count
    {
        get {return count;}  
        set {count = value;}
    }
    public string Info(){
        return string.Format("id = {0} ,enviroment = {1} ,count={2}\n",monsterid,enviroment,count);
    }
    //xml
    public void Write(TextWriter tw)
    {
		tw.WriteLine("<!--怪物ID-->");
		tw.WriteLine ("<monsterid>{0}</monsterid>",monsterid);
		tw.WriteLine("<!--环境变量-->");
		tw.WriteLine ("<enviroment>{0}</enviroment>",enviroment);
		tw.WriteLine("<!--数量-->");
		tw.WriteLine ("<count>{0}</count>",count);      
    }
}
}

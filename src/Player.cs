/*
 * Plain name-and-score record; XmlSerializer writes its public saveName and saveScore properties
 * for each list entry, and the get and set methods use those same properties.
 */
using System.IO.IsolatedStorage;
using System.Xml.Serialization;


namespace Yathzee_1._0
{
	public class Player
	{	
		public string saveName { get; set; }

		public int saveScore { get; set; }

        public string getname()
        {
            return saveName;
        }

        public void setname(string name)
        {
            saveName = name;
        }

        public int getScore()
        {
            return saveScore;
        }

        public void setScore(int score)
        {
            saveScore = score;
        }
    }
}

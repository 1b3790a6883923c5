using System;

namespace Yathzee_1._0
{
    /// <summary>
    /// One scored combination; the final points depend on the static rule mode at the time
    /// getCombinationScore is called.
    /// </summary>
    public class Combination //class that represents the combinaison (score, name, number of dice value) of a rolled combinaison.
    {
        private int flatScore;                  // fixed number of points for this dice combinaison.
        private int numOfTrows;                 // number of trows before saving

        private string name { get; set; }       // name of this combinaison (three of a kind, chance, etc..)
        private int dieValue { get; set; }      // contains the number of dice of a same value in the combinaison
        private int diceScore { get; set; }     // value for the rolled combinaison
         
         public Combination()
         {
        
         }

        public Combination(string name, int dieValue, int diceScore, int flatScore, int numOfTrows)
        {
            this.name = name;
            this.dieValue = dieValue;
            this.diceScore = diceScore;
            this.flatScore = flatScore;
            this.numOfTrows = numOfTrows;
        }

        public override string ToString()
        {
            return name + " score : " + diceScore + " | ";
        }

        public string getName()
        {
            return name;
        }

        public int getDieValue()
        {
            return dieValue;
        }

        public int getDiceScore()
        {
            return diceScore;
        }

        public int getFlatScore()
        {
            return flatScore;
        }

        /// <summary>
        /// Example: flatScore 25, diceScore 15 gives 25 in classic, 40 in intermediate, and in
        /// challenge 60 if numOfTrows is 0, 50 if 1, else 40. Pair and Double pair never get the
        /// challenge bonus; any other mode value scores as classic.
        /// </summary>
        public int getCombinationScore()
        {

            switch (MainPage.ruleMode)
            {
                case 0 : 
                    return flatScore;
                case 1 : 
                    return flatScore + diceScore;
                case 2 :
                    // The exclusion compares names exactly, so a name spelled differently gets the
                    // bonus.
                    if (numOfTrows == 0 && name != "Pair" && name != "Double pair")
                    {
                        return flatScore + diceScore + 20;
                    }
                    else if (numOfTrows == 1 && name != "Pair" && name != "Double pair")
                    {
                        return flatScore + diceScore + 10;
                    }
                    else
                    {
                        return flatScore + diceScore;
                    }
                default :
                    return flatScore;
            }
        }

        /// <summary>
        /// Compares only dieValue; name and scores are ignored.
        /// </summary>
        public bool diceValueNotEqual(Combination c)
        {
            if (this.dieValue != c.dieValue)
            {
                return true;
            }
            return false;
        }

        
    }
    
}

/*
 * Holds one named score entry with a score that setScore can change and a filled flag that starts
 * from the constructor's third argument; locked sets that flag and isLocked reads it, and ToString
 * joins all three values into one line of text.
 */
using System;

namespace Yathzee_1._0
{
    public class GridItem
    {
        private String name;
        private int score;
        private Boolean filled;

        public GridItem(String name, int score, Boolean filled)
        {
            this.name = name;
            this.score = score;
            this.filled = filled;
        }

        public override string ToString()
        {
            return name+" score : "+score +"checked : "+filled+" /br" ; 
        }

        public String getName()
        {
            return this.name;
        }

        public Boolean isLocked()
        {
            return this.filled;
        }

        public int getScore()
        {
            return score;
        }

        public void setScore(int s)
        {
            score = s;
        }

        public void locked(Boolean l)
        {
            filled = l;
        }

    }
}

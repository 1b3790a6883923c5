/*
 * Drives GamePage through the terminal phone in Stubs, tapping elements by name and searching the
 * printed pages that run returns. The turn helper rolls and then overwrites the public dice array,
 * so each row is scored on known dice. Four tests cover: a solo game with held dice that ends on
 * the scores page, alternating turns with a winner and a draw, the score of a row for each scoring
 * mode and roll count, and refused taps that leave the game unchanged.
 */
using Stubs;
using System;
using System.Linq;
using Xunit;
using Yathzee_1._0;

namespace Tests
{
    public class GameTest : PhoneTest
    {
        /// <summary>
        /// In GamePage's btnRows order, so one pass over it fills every row once.
        /// </summary>
        private static String[] rows = { "btnPair", "btnDoublePair", "btnThreeKind", "btnFourKind", "btnFullHouse", "btnSmallStraight", "btnLargeStraight", "btnYatzy", "btnChance" };
        private static int[] sixes = { 6, 6, 6, 6, 6 };
        private static int[] straight = { 1, 2, 3, 4, 5 };

        // one turn: a roll, the dice set as given, and the row tapped
        private String turn(String row, int[] dice)
        {
            run("tap btnRoll");
            // Writes over the rolled dice in place, so the row tap scores these values whatever
            // the random roll gave.
            dice.CopyTo(((GamePage)Phone.page).dice, 0);
            return run("tap " + row);
        }

        [Fact]
        public void soloGameKeepsDiceAndEndsOnBestScoresWithItsTotal()
        {
            Assert.Contains("Play Solo\nPlayer 1\n", run("tap tblPlaySolo"));
            // The same array object that btnRoll_Click writes into, so it shows every later roll.
            int[] dice = ((GamePage)Phone.page).dice;
            run("tap btnRoll");
            int[] first = (int[])dice.Clone();
            // Die 1 is held and is now shown in brackets.
            Assert.Contains("[btnDie1] [" + first[0] + "]\n", run("tap btnDie1"));
            run("tap btnDie4");
            run("tap btnRoll");
            run("tap btnRoll");
            // Dice 1 and 4 were held through two more rolls, so they keep the first roll's faces.
            Assert.Equal(new[] { first[0], first[3] }, new[] { dice[0], dice[3] });

            String end = "";
            foreach (String row in rows)
            {
                end = turn(row, sixes);
            }
            // Pair 5, Three of a kind 15, Four of a kind 30, Yatzy 50, Chance 10
            Assert.Contains("Best Scores\nYour score :\n110\n", end);
            // BoB is the name the scores page starts with; "ok" answers its save dialog.
            Assert.Contains("  BoB 110\n", run("tap btnSave", "ok"));
        }

        [Fact]
        public void twoPlayersTakeTurnsAndTheWinnerGoesToBestScores()
        {
            run("tap tbl2Players");
            // Player 1 scores Pair on 1 2 3 4 5, which has no pair, so 0, and the screen turns to
            // player 2's rows, still empty.
            String second = turn("btnPair", straight);
            Assert.Contains("2 Players\nPlayer 2\n", second);
            Assert.Contains("[btnPair] Pair\n", second);
            Assert.Contains("Player 1\n", turn("btnPair", sixes));
            // The screen is back on player 1's grid, which shows that 0.
            Assert.Contains("[btnPair] Pair : 0\n", run("tap btnRoll"));

            String end = "";
            foreach (String row in rows.Skip(1))
            {
                // Player 1 always has the straight dice and player 2 the sixes: 40, as in the draw
                // below, against 110, as in the solo test.
                turn(row, straight);
                end = turn(row, sixes);
            }
            Assert.Contains("== Game over ==\nPlayer 2 wins with 110 points.\n", end);
            Assert.Contains("Your score :\n110\n", end);

            // Goes back past ScoresPage and GamePage to the menu, so the next game is a new
            // GamePage with both totals reset to 0.
            run("back");
            run("back");
            run("tap tbl2Players");
            foreach (String row in rows)
            {
                turn(row, straight);
                // With straight dice, each player gets 30 for Small straight and 10 for Chance, 40
                // each.
                end = turn(row, straight);
            }
            Assert.Contains("It's a draw, 40 points each.\n", end);
            Assert.Contains("Your score :\n40\n", end);
        }

        /// <summary>
        /// For example, Full house on 2 2 5 5 5 is expected to score 25 in Classic and 44 (19 + 25)
        /// in Intermediate; in Challenge it scores 64, 54 and 44 after one, two and three rolls.
        /// </summary>
        [Theory]
        [InlineData("btnFullHouse", "22555", 0, 1, 25)]
        [InlineData("btnFullHouse", "22555", 1, 1, 44)]
        [InlineData("btnFullHouse", "22555", 2, 1, 64)]
        [InlineData("btnFullHouse", "22555", 2, 2, 54)]
        [InlineData("btnFullHouse", "22555", 2, 3, 44)]
        [InlineData("btnFullHouse", "55555", 1, 1, 0)]
        [InlineData("btnPair", "22555", 0, 1, 5)]
        [InlineData("btnPair", "22555", 1, 1, 15)]
        [InlineData("btnPair", "22555", 2, 1, 15)]
        [InlineData("btnDoublePair", "13631", 2, 1, 18)]
        [InlineData("btnDoublePair", "55552", 1, 1, 0)]
        [InlineData("btnThreeKind", "44246", 2, 2, 37)]
        [InlineData("btnFourKind", "33313", 1, 3, 42)]
        [InlineData("btnSmallStraight", "53124", 1, 1, 45)]
        [InlineData("btnSmallStraight", "23456", 1, 1, 0)]
        [InlineData("btnLargeStraight", "62435", 0, 1, 40)]
        [InlineData("btnLargeStraight", "12345", 1, 1, 0)]
        [InlineData("btnYatzy", "66666", 2, 1, 100)]
        [InlineData("btnYatzy", "66665", 1, 1, 0)]
        [InlineData("btnChance", "12346", 1, 2, 26)]
        public void rowsScoreWhatTheDiceMakeByTheScoringMode(String row, String dice, int ruleMode, int rolls, int points)
        {
            // ruleMode 0, 1 or 2 taps Classic, Intermediate or Challenge on the menu before the
            // game starts.
            run("tap " + new[] { "rdoClassic", "rdoMedium", "rdoChallenge" }[ruleMode]);
            run("tap tblPlaySolo");
            // Makes rolls - 1 rolls here; turn adds one more, so rolls is the number of rolls in
            // the scored turn.
            for (int i = 1; i < rolls; i++)
            {
                run("tap btnRoll");
            }
            // The row's label must read "name : points".
            Assert.Matches(@"\[" + row + @"\] [a-zA-Z ]+ : " + points + "\n", turn(row, dice.Select(d => d - '0').ToArray()));
        }

        [Fact]
        public void refusalsChangeNothing()
        {
            run("tap tblPlaySolo");
            // Scoring before any roll is refused.
            Assert.Contains("== Table ==\nRoll the dice first.\n", run("tap btnPair"));
            // A die tap before the first roll holds nothing: the dice still show 0 without
            // brackets, and Pair is still empty.
            Assert.Contains("[btnDie1] 0\n[btnDie2] 0\n[btnDie3] 0\n[btnDie4] 0\n[btnDie5] 0\n[btnRoll] Roll\n[btnPair] Pair\n", run("tap btnDie1"));

            // Pair scores 5 on sixes; the next turn then rolls three times.
            turn("btnPair", sixes);
            run("tap btnRoll");
            run("tap btnRoll");
            String third = run("tap btnRoll");
            String refused = run("tap btnRoll");
            // The refused fourth roll prints the message followed by the same page as the third
            // roll, so the dice did not change.
            Assert.Contains("== Roll ==\nYou have rolled three times, choose a row in the table.\n" + third, refused);
            Assert.Contains("This row is already filled, choose another one.\n" + third, run("tap btnPair"));
            // Chance still scores 10 after the refusals, so the total is 5 + 10 = 15.
            Assert.Contains("[btnChance] Chance : 10\nTotal : 15\n", run("tap btnChance"));
        }
    }
}

/*
 * Runs a Yatzy-style game for one or two players on one page. Each turn rolls the five dice up to
 * three times, and tapping a die holds or frees it; tapping a row then scores the dice for that
 * row and passes the turn. Scoring starts in getCombination, which picks the combination from the
 * row's name, using ofAKind for repeated faces and the sorted dice for straights. The
 * Combination's score is then stored in the player's GridItem and summed into app.savePlayerScore.
 * The fields dice, kept, numOfRolls and player hold the turn state shared by every handler, and
 * showGame redraws from them after each change. Once every row of every player is locked, endGame
 * announces the result and navigates to the scores page with the score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Yathzee_1._0
{
    public partial class GamePage : PhoneApplicationPage
    {
        /// <summary>
        /// Public so tests can set known values after a roll; every die is 0 until the game's first
        /// roll and 1 to 6 after it, and values carry over between turns.
        /// </summary>
        public int[] dice = new int[5];                 // values of the five dice
        /// <summary>
        /// Indexed like dice and btnDice; replaced with all false when a row is scored, so no die
        /// stays held into the next turn.
        /// </summary>
        private Boolean[] kept = new Boolean[5];        // dice kept for the next roll
        /// <summary>
        /// Runs from 0 to 3; 0 means this turn has not rolled yet, which blocks both scoring and
        /// holding.
        /// </summary>
        private int numOfRolls = 0;                     // rolls made this turn
        private int player = 1;                         // whose turn it is, 1 or 2
        /// <summary>
        /// grids[i] belongs to player i + 1, and each list is in btnRows order, so a button's index
        /// in btnRows picks its row.
        /// </summary>
        private List<GridItem>[] grids;                 // the rows of each player
        private Button[] btnDice;
        private Button[] btnRows;
        private Random random = new Random();
        private App app = (App)Application.Current;

        public GamePage()
        {
            InitializeComponent();

            btnDice = new Button[] { btnDie1, btnDie2, btnDie3, btnDie4, btnDie5 };
            btnRows = new Button[] { btnPair, btnDoublePair, btnThreeKind, btnFourKind, btnFullHouse, btnSmallStraight, btnLargeStraight, btnYatzy, btnChance };

            tblTitle.Text = MainPage.playMode;
            // Only the exact text "2 Players" gives two grids; any other mode text plays solo.
            grids = new List<GridItem>[MainPage.playMode == "2 Players" ? 2 : 1];
            for (int i = 0; i < grids.Length; i++)
            {
                // the rows are named by their buttons
                grids[i] = btnRows.Select(btn => new GridItem((String)btn.Content, 0, false)).ToList();
            }

            // a new game
            app.savePlayerScore[1] = 0;
            app.savePlayerScore[2] = 0;
            showGame();
        }

        private void btnRoll_Click(object sender, RoutedEventArgs e)
        {
            // After three rolls the turn can only end by scoring a row.
            if (numOfRolls == 3)
            {
                MessageBox.Show("You have rolled three times, choose a row in the table.", "Roll", MessageBoxButton.OK);
                return;
            }

            for (int i = 0; i < dice.Length; i++)
            {
                // On the first roll of a turn kept is all false, so all five dice are rolled.
                if (!kept[i])
                {
                    dice[i] = random.Next(1, 7);
                }
            }
            numOfRolls++;
            showGame();
        }

        // keeps the die, or frees it, for the next roll
        private void btnDie_Click(object sender, RoutedEventArgs e)
        {
            // Taps before this turn's first roll are ignored, so a die cannot be held at the value
            // left from the last turn.
            if (numOfRolls > 0)
            {
                int i = Array.IndexOf(btnDice, sender);
                kept[i] = !kept[i];
                showGame();
            }
        }

        private void btnRow_Click(object sender, RoutedEventArgs e)
        {
            // The row comes from the current player's grid, at the index of the tapped button in
            // btnRows.
            GridItem row = grids[player - 1][Array.IndexOf(btnRows, sender)];

            if (numOfRolls == 0)
            {
                MessageBox.Show("Roll the dice first.", "Table", MessageBoxButton.OK);
                return;
            }
            if (row.isLocked())
            {
                MessageBox.Show("This row is already filled, choose another one.", "Table", MessageBoxButton.OK);
                return;
            }

            // A null combination means the dice don't make the row; it scores 0 and still locks
            // the row, e.g. Double pair on 5 5 5 5 2.
            Combination combination = getCombination(row.getName());
            row.setScore(combination == null ? 0 : combination.getCombinationScore());
            row.locked(true);
            // The total is summed again from every row, so it always equals the grid's sum.
            app.savePlayerScore[player] = grids[player - 1].Sum(item => item.getScore());

            // next turn, the other player's in 2 Players
            numOfRolls = 0;
            kept = new Boolean[5];
            // Solo: 1 % 1 + 1 = 1 keeps player 1; two players: 1 % 2 + 1 = 2, then 2 % 2 + 1 = 1.
            player = player % grids.Length + 1;
            showGame();

            // showGame has already drawn the last score before endGame navigates; because player 1
            // moves first, a two-player game ends on player 2's last row.
            if (grids.All(grid => grid.All(item => item.isLocked())))
            {
                endGame();
            }
        }

        /// <summary>
        /// The combination that the dice make for the row, or null when they don't make it.
        /// </summary>
        private Combination getCombination(String name)
        {
            // Counts the rolls after the first, 0 to 2; it is never negative because scoring needs
            // at least one roll.
            int numOfTrows = numOfRolls - 1;
            // Sorted faces as one string, e.g. 5 3 1 2 4 gives "12345", so a straight is found by
            // a single comparison.
            String straight = String.Join("", dice.OrderBy(d => d));
            Combination first;
            Combination second;

            switch (name)
            {
                case "Pair":
                    return ofAKind(name, 2, 5, null);
                case "Double pair":
                    // Takes the highest face shown by two or more dice, then the highest other
                    // such face; 1 3 6 3 1 gives 3 and 1, dice scores 6 + 2 = 8.
                    first = ofAKind(name, 2, 10, null);
                    second = ofAKind(name, 2, 10, first);
                    break;
                case "Three of a kind":
                    return ofAKind(name, 3, 15, null);
                case "Four of a kind":
                    return ofAKind(name, 4, 30, null);
                case "Full house":
                    // A face shown three or more times, then a different face shown two or more
                    // times; 2 2 5 5 5 gives 5 (15) and 2 (4), 19 in all, while 5 5 5 5 5 fails
                    // because no second face exists.
                    first = ofAKind(name, 3, 25, null);
                    second = ofAKind(name, 2, 25, first);
                    break;
                case "Small straight":
                    return straight == "12345" ? new Combination(name, 0, 15, 30, numOfTrows) : null;
                case "Large straight":
                    return straight == "23456" ? new Combination(name, 0, 20, 40, numOfTrows) : null;
                case "Yatzy":
                    return ofAKind(name, 5, 50, null);
                // Chance, and any name no other case matches, scores the sum of the dice with flat
                // score 10.
                default:
                    return new Combination(name, 0, dice.Sum(), 10, numOfTrows);
            }

            // two faces: the first one's dice and the second one's
            if (first == null || second == null)
            {
                return null;
            }
            // Keeps the first face as the die value and the first flat score, and adds both faces'
            // dice scores.
            return new Combination(name, first.getDieValue(), first.getDiceScore() + second.getDiceScore(), first.getFlatScore(), numOfTrows);
        }

        // the highest face that at least n dice show, other than the face of the combination given
        private Combination ofAKind(String name, int n, int flatScore, Combination other)
        {
            // Searching from 6 down returns the highest face that qualifies; the dice score n *
            // face counts only n dice even when more show that face, e.g. Pair on 2 2 5 5 5 is
            // face 5 with 10.
            for (int face = 6; face > 0; face--)
            {
                Combination c = new Combination(name, face, n * face, flatScore, numOfRolls - 1);
                if (dice.Count(d => d == face) >= n && (other == null || c.diceValueNotEqual(other)))
                {
                    return c;
                }
            }
            return null;
        }

        // shows the dice and the rows and total of the player whose turn it is
        private void showGame()
        {
            tblPlayer.Text = "Player " + player;
            for (int i = 0; i < dice.Length; i++)
            {
                // Held dice show in brackets, e.g. "[4]".
                btnDice[i].Content = kept[i] ? "[" + dice[i] + "]" : dice[i].ToString();
            }
            for (int i = 0; i < btnRows.Length; i++)
            {
                GridItem row = grids[player - 1][i];
                // A locked row shows its score after its name, as in "Pair : 5".
                btnRows[i].Content = row.isLocked() ? row.getName() + " : " + row.getScore() : row.getName();
            }
            tblTotal.Text = "Total : " + app.savePlayerScore[player];
        }

        // one player's total, or the winner's in 2 Players, goes to Best Scores
        private void endGame()
        {
            int score = app.savePlayerScore[1];
            int score2 = app.savePlayerScore[2];

            // Solo skips both branches and sends player 1's total unchanged.
            if (grids.Length == 2 && score == score2)
            {
                MessageBox.Show("It's a draw, " + score + " points each.", "Game over", MessageBoxButton.OK);
            }
            else if (grids.Length == 2)
            {
                MessageBox.Show("Player " + (score > score2 ? 1 : 2) + " wins with " + Math.Max(score, score2) + " points.", "Game over", MessageBoxButton.OK);
                // The winner's total is sent; on a draw score already equals the shared total.
                score = Math.Max(score, score2);
            }

            // The score travels in the query string, e.g. "/ScoresPage.xaml?score=110".
            NavigationService.Navigate(new Uri("/ScoresPage.xaml?score=" + score, UriKind.Relative));
        }
    }
}

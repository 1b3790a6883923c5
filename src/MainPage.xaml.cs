/*
 * Handles the start menu: radio buttons pick a scoring rule and menu buttons pick a play mode,
 * both kept in static fields that other code reads without a page instance, then it navigates to
 * the game or best-scores page. Message boxes explain the game rules and the three scoring modes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Yathzee_1._0
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Set only by the solo and two-player buttons; otherwise it keeps its last value.
        /// </summary>
        public static String playMode = "";
        /// <summary>
        /// Read by Combination.getCombinationScore: in mode 2, a combination with flat score 30 and
        /// dice worth 15 scored on the first roll (numOfTrows 0) gives 30 + 15 + 20 = 65, unless it
        /// is Pair or Double pair.
        /// </summary>
        public static int ruleMode = 0;          // 0 is the classic mode, 1 the intermediate mode, 2 the challenge mode

        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        private void tblRules_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show(" The difference between the classic, intermediate and challenge mode is the way the points sytem works. \r\n In classic mode, each combinations has a fixed value. \r\n In intermediate mode, the value of the dice is added to the fixed value of the combinations.\r\n The challenge mode is the same as intermediate, but you get 20 extras points when you score on your first roll, and 10 when you score on your second roll.", "Scores Rules", MessageBoxButton.OK);
        }

        private void rdoClassic_Checked(object sender, RoutedEventArgs e)
        {
            ruleMode = 0;
        }

        private void rdoMedium_Checked(object sender, RoutedEventArgs e)
        {
            ruleMode = 1;
        }

        private void rdoChallenge_Checked(object sender, RoutedEventArgs e)
        {
            ruleMode = 2;
        }

        private void tblMenu_CLick(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;


                        
            // The best-scores page gets no score query from here, so it shows 0.
            if (btn.Name == "tblBestScores")
            {
                NavigationService.Navigate(new Uri("/ScoresPage.xaml", UriKind.Relative));
            }


            else
            {
                // A button with any other name leaves playMode at its previous value before
                // navigating to the game.
                if (btn.Name == "tblPlaySolo")
                {
                    playMode = "Play Solo";

                }
                else if (btn.Name == "tbl2Players")
                {
                    playMode = "2 Players";
                }
                
                NavigationService.Navigate(new Uri("/GamePage.xaml", UriKind.Relative));

            }
        }

        private void tblRules_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(" Super Yatzy is a dice game based on Yatzy. Players take turns rolling five dice. After each roll, the player chooses which dice (if any) to keep, and which to reroll. A player may reroll some or all of the dice up to three times on a turn. \r\n After the third time, at the latest, points have to be entered into the table. \r\n The player who makes the most points wins the game.", "Rules", MessageBoxButton.OK);
        }
            
     }
}

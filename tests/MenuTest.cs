/*
 * Checks the menu's two rule messages and the radio buttons that set MainPage.ruleMode. It also
 * checks the best scores page: saving on ok but not on cancel, and listing the highest score
 * first. The saved names, scores and player total must survive leaving the app and a new App from
 * Phone.start.
 */
using Microsoft.Phone.Controls;
using Stubs;
using System;
using Xunit;
using Yathzee_1._0;

namespace Tests
{
    public class MenuTest : PhoneTest
    {
        [Fact]
        public void menuShowsTheRulesAndSetsTheScoringMode()
        {
            String menu = run("tap tblHelp");
            Assert.Contains("== Rules ==\nSuper Yatzy is a dice game", menu);
            Assert.Contains("Super Yatzy\n[tblPlaySolo] Play Solo\n[tbl2Players] 2 Players\n[tblBestScores] Best Scores\n[tblHelp] Rules\n", menu);
            Assert.Contains("(o) [rdoClassic] Classic\n( ) [rdoMedium] Intermediate\n( ) [rdoChallenge] Challenge", menu);
            Assert.Contains("== Scores Rules ==\nThe difference between the classic", run("tap tblRules"));

            Assert.Contains("( ) [rdoClassic] Classic\n( ) [rdoMedium] Intermediate\n(o) [rdoChallenge] Challenge", run("tap rdoChallenge"));
            // Checking rdoChallenge sets MainPage.ruleMode to 2, rdoMedium to 1 and rdoClassic to
            // 0.
            Assert.Equal(2, MainPage.ruleMode);
            run("tap rdoMedium");
            Assert.Equal(1, MainPage.ruleMode);
            run("tap rdoClassic");
            Assert.Equal(0, MainPage.ruleMode);
        }

        [Fact]
        public void bestScoresAreSavedOnOkAndListedHighestFirst()
        {
            // With no game played, the score shown is 0.
            Assert.Contains("Best Scores\nYour score :\n0\n", run("tap tblBestScores"));
            run("type txbName Ann");
            Assert.Contains("Best Scores\n  Ann 0\n", run("tap btnSave", "ok"));
            // Answering cancel saves nothing.
            Assert.Contains("Your score hasn't been saved.", run("tap btnSave", "cancel"));

            // a score handed on by the game
            Phone.app.RootFrame.Navigate(new Uri("/ScoresPage.xaml?score=12", UriKind.Relative));
            run("type txbName Bob");
            run("tap btnSave", "ok");
            run("back");
            Assert.Contains("[tblPlaySolo]", run("back"));
            // back on the first page closes the app, so command returns false.
            Assert.False(Phone.command("back"));

            Phone.start();
            // After the restart the list comes back, with Bob's 12 above Ann's 0.
            Assert.Contains("Best Scores\n  Bob 12\n  Ann 0\nYour score :\n0\n", run("tap tblBestScores"));
        }

        [Fact]
        public void nameAndScoresAreKeptWhenTheAppIsLeft()
        {
            Assert.Contains("txbName: BoB\n", run("tap tblBestScores"));
            run("type txbName Ann");
            run("tap btnSave", "ok");
            // Player 1's total is set directly, to check that it survives leaving the app.
            Phone.app.savePlayerScore[1] = 42;
            // home raises Deactivated, then Activated.
            run("home");
            run("back");
            Assert.Contains("txbName: Ann\n", run("tap tblBestScores"));
            run("back");
            Assert.False(Phone.command("back"));

            Phone.start();
            // The total set before leaving is back after the restart.
            Assert.Equal(42, Phone.app.savePlayerScore[1]);
            Assert.Contains("txbName: Ann\n", run("tap tblBestScores"));
        }
    }
}

/*
 * Shows the saved high-score list and lets the player add the current score under a chosen name.
 * Entries are stored as an XML-serialized List<Player> in the isolated storage file
 * PlayerScoreY.xml; loadPlayers reads it into data, sorts it best-first and binds it to the list
 * box. Saving appends one entry to data and rewrites the whole file. The score arrives as the
 * "score" query value of the navigation.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Xml;
using Microsoft.Phone.Controls;

namespace Yathzee_1._0
{
    public partial class ScoresPage : PhoneApplicationPage
    {
        private String score;

        private List<Player> data = new List<Player>();

        public ScoresPage()
        {
            InitializeComponent();

            loadPlayers();

            // App restores this name from isolated storage settings on launch or activation.
            txbName.Text = ((App)Application.Current).savePlayerName;
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            if (NavigationContext.QueryString.ContainsKey("score"))
            {
                score = NavigationContext.QueryString["score"];
                tblScore1.Text = score;
            }
            else
            {
                // Reached when the page is opened from the menu's best-scores button, so a score
                // of 0 is what would be saved.
                score = "0";
                tblScore1.Text = score;
            }

            base.OnNavigatedTo(e);
        }

        private void savePlayerScore()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Create truncates the file, so the whole list in data must be written,
                // not just the new entry.
                using (IsolatedStorageFileStream file = store.OpenFile("PlayerScoreY.xml", FileMode.Create))
                {
                    XmlSerializer s = new XmlSerializer(typeof(List<Player>));

                    using (XmlWriter xmlWriter = XmlWriter.Create(file, settings))
                    {
                       // Int32.Parse throws if the score query value is not an integer.
                       s.Serialize(xmlWriter, GeneratePlayer(txbName.Text, Int32.Parse(score)));
                    } 
                }
            }

            loadPlayers();

        }

        private List<Player> GeneratePlayer(String playerName, int playerScore)
        {
            data.Add(new Player() { saveName = playerName, saveScore = playerScore });

            return data;
        }

        private void loadPlayers()
        {
            try
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // On first use OpenOrCreate makes an empty file; deserializing it throws, the
                    // catch below absorbs that, and data keeps its previous contents.
                    using (IsolatedStorageFileStream file = store.OpenFile("PlayerScoreY.xml", FileMode.OpenOrCreate))
                    {
                        XmlSerializer s = new XmlSerializer(typeof(List<Player>));
                        data = (List<Player>)s.Deserialize(file);

                        data.Sort(delegate(Player x, Player y)
                         {
                             return x.saveScore.CompareTo(y.saveScore);
                         });
            
                        // Scores 85, 200, 120 sort to 85, 120, 200 and reverse to 200, 120, 85.
                        data.Reverse();   // the comparison was made in ascending order, so reversing the result to get a descending order

                        lsbScores.ItemsSource = data;

                    }
                }

            }

            catch (Exception e)
            {

            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult dialogResult = MessageBox.Show(" Do you want to save your score ? ", "Saving", MessageBoxButton.OKCancel);

            if (dialogResult == MessageBoxResult.OK)
            {
                ((App)Application.Current).savePlayerName = txbName.Text;
                savePlayerScore();
                loadPlayers();
            }

            else
            {
                MessageBox.Show("Your score hasn't been saved.");
            }

        }
    }
}

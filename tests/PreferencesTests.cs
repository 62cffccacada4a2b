/*
 * Tests drive the preferences panel through an AddInSession by opening the add-in, typing into
 * text boxes found by control name, and then checking the controller's saved state and the
 * solution store. The controller is cast to CanSave to reach IsSaved and Save. Each session is
 * disposed by its using block.
 */
using System.Windows.Forms;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.VisualStudio.Addin.Framework;
using Xunit;

namespace LNConfigurator.Tests
{
    public class PreferencesTests
    {
        [Fact]
        public void SaveWritesBothKeysToTheSolutionStore()
        {
            using (var session = new AddInSession())
            {
                session.Open();
                var preferences = (CanSave)session.Controller<PreferencesController>();
                // A freshly opened panel reports saved before any edit.
                Assert.True(preferences.IsSaved());

                session.Control<PreferencesController, TextBox>("connectionStringTextBox").Text = "Hostname=lnhost;Port=5000";
                session.Control<PreferencesController, TextBox>("languageTextBox").Text = "nl";
                // A text edit alone is enough to make the panel unsaved until Save runs.
                Assert.False(preferences.IsSaved());
                preferences.Save();

                Assert.True(preferences.IsSaved());
                // Save writes each text box to its own key in SolutionStore.Properties.
                Assert.Equal("Hostname=lnhost;Port=5000", session.SolutionStore.Properties[PreferencesController.CONNECT_KEY]);
                Assert.Equal("nl", session.SolutionStore.Properties[PreferencesController.LANGUAGE_KEY]);
            }
        }

        [Fact]
        public void NullAndEmptyCountAsSaved()
        {
            using (var session = new AddInSession())
            {
                session.Open();
                // The stored connection string is cleared to null before the controller is read.
                session.SolutionStore.Properties[PreferencesController.CONNECT_KEY] = null;

                // A null stored value still counts as saved, as the test name states.
                Assert.True(((CanSave)session.Controller<PreferencesController>()).IsSaved());
                session.Control<PreferencesController, TextBox>("languageTextBox").Text = "en";
                // The language edit makes the panel unsaved, which the null connection string did
                // not.
                Assert.False(((CanSave)session.Controller<PreferencesController>()).IsSaved());
            }
        }
    }
}

/*
 * Fills a panel with the given buttons and gives each one the same horizontal and vertical margin.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dorveren.VisualStudio.Addin.Framework {
    class AddInFormUtils {
        private AddInFormUtils() {
        }

        private readonly static Padding ButtonPadding = new Padding(9, 3, 9, 3);

        internal static void InitializeButtons(Panel buttonsPanel, List<Button> buttons) {
            buttonsPanel.Controls.Clear();

            // Buttons are added from last to first, so the last list entry is at index 0 of the
            // panel's Controls collection.
            for (int iteration = buttons.Count - 1; iteration >= 0; --iteration) {
                buttonsPanel.Controls.Add(buttons[iteration]);
                buttons[iteration].Margin = ButtonPadding;
            }
        }
    }
}

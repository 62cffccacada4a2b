/*
 * Pairs a WinForms Panel with the Controller behind it and any extra buttons shown while that
 * panel is selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public class AddInPanel
    {
        private readonly Panel _panel;
        private readonly Controller _controller;
        private readonly List<Button> _buttons;

        public AddInPanel(Panel panel, Controller controller, List<Button> buttons = null)
        {
            this._panel = panel;
            this._controller = controller;
            // A null list becomes an empty one, so TreeMenuAddInForm can copy Buttons without a
            // null check.
            this._buttons = buttons ?? new List<Button>();
        }

        public Controller Controller
        {
            get { return _controller; }
        }

        public Panel Panel
        {
            get { return _panel; }
        }

        public List<Button> Buttons
        {
            get { return _buttons; }
        }
    }
}

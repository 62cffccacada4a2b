using System.Collections.Generic;
using System.Linq;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {
    /// <summary>
    /// Retrieves a <see cref="TextboxControl"/> instance.
    /// </summary>
    public class TextboxControlCreator {

        /// <summary>
        /// Creates a list of <see cref="TextboxControl"/> objects from RDL textboxes.
        /// </summary>
        /// <param name="textboxes">The RDL textboxes.</param>
        /// <returns>One <see cref="TextboxControl"/> per text run of every paragraph.</returns>
        public IList<TextboxControl> Create(IEnumerable<Textbox> textboxes) {
            List<TextboxControl> result = new List<TextboxControl>();
            foreach (Textbox textbox in textboxes) {
                for (int paragraphIndex = 0; paragraphIndex < textbox.Paragraphs.Count; paragraphIndex++) {
                    // The lambda captures paragraphIndex, but Select is evaluated by AddRange
                    // before the loop variable advances, so each control gets the correct
                    // paragraph.
                    result.AddRange(textbox.Paragraphs[paragraphIndex].TextRuns.Select((t, textRunIndex) => new TextboxControl(textbox, paragraphIndex, textRunIndex)));
                }
            }
            // Textboxes with no paragraphs or no text runs add nothing to the result.
            return result;
        }
    }
}

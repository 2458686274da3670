/*
 * An area row for a scenario: an AreeItem with its label set and two collections of insertion-type
 * checkbox items, one for the current selection and one for a backup copy.
 */
using System.Collections.ObjectModel;

namespace PrilaZa
{
    public class ScenarioAreeItem : AreeItem
    {
        /// <summary>
        /// Both collections are getter-only, so their instances are fixed but their contents can
        /// change.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTipoInserimentoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTipoInserimentoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ScenarioAreeItem(string etichetta)
        {
            this.Etichetta = etichetta;
        }
    }
}

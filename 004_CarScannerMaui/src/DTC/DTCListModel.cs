using CarScannerMaui.DTC;
using CarScannerMaui.Settings;
using ZLinq;

namespace CarScannerMaui.DataRecorder
{
    class DTCListModel : System.Collections.ObjectModel.ObservableCollection<DTCItemV2>
    {
        List<DTCItemV2> fullList;

        public DTCListModel(List<DTCItemV2> fullList)
        {
            this.fullList = fullList;
            SharedSettings.ShowOnlyDtcDescriptionPropertyChanged += SharedSettings_PropertyChanged;

            UpdateCollection();
        }

        void UpdateCollection()
        {
            // The collection is cleared first so that a rebuild after a setting change does not
            // duplicate entries.
            Clear();

            var codes = fullList;
            if (SharedSettings._ShowOnlyDtcDescription)
            {
                codes = fullList.AsValueEnumerable().Where(x => !string.IsNullOrEmpty(x.Description)).ToList();
            }

            // MIL codes appear one per item. Codes flagged PreventReset or Reserved are left out
            // here and shown in their own groups.
            var mil = codes.AsValueEnumerable().Where(x => x.MalfunctionIndicatorLight && !x.PreventReset && !x.Reserved).Select(x => $"({x.Description})").ToList();
            var pending = codes.AsValueEnumerable().Where(x => x.Pending && !x.MalfunctionIndicatorLight).Select(x => $"(Pending {x.Description})").ToList();
            if (pending.Count > 0)
            {
                if (mil.Count > 0)
                {
                    // When MIL codes exist, all pending codes collapse into a single comma-joined
                    // item. For example, A, B pending C, D gives "(A)", "(B)" and " (Pending C),
                    // (Pending D)".
                    mil.Add(" " + string.Join(", ", pending));
                }
                else
                {
                    // Otherwise mil becomes the pending list itself, so each pending code gets its
                    // own item, and later groups are appended to that same list.
                    mil = pending;
                }
            }

            var history = codes.AsValueEnumerable().Where(x => x.History && !x.MalfunctionIndicatorLight).Select(x => $"(History {x.Description})").ToList();
            if (history.Count > 0)
            {
                if (mil.Count > 0 || pending.Count > 0)
                {
                    mil.Add(" " + string.Join(", ", history));
                }
                else
                {
                    mil = history;
                }
            }

            // NoReset codes come from fullList, not codes, so they are shown even when the
            // description-only setting hides others.
            var noreset = fullList.AsValueEnumerable().Where(x => x.PreventReset && !x.Reserved).Select(x => $"[NoReset {x.Description}]").ToList();
            if (noreset.Count > 0)
            {
                if (mil.Count > 0 || pending.Count > 0 || history.Count > 0)
                {
                    mil.Add(" " + string.Join(", ", noreset));
                }
                else
                {
                    mil = noreset;
                }
            }

            foreach (var code in mil)
            {
                Add(new DTCItemV2(code));
            }

            // Reserved codes are only counted, also from fullList, and are shown as one summary
            // item at the end.
            var reserved = fullList.AsValueEnumerable().Count(x => x.Reserved);
            if (reserved > 0)
            {
                Add(new DTCItemV2($"(reserved, {reserved} codes unknown in the app)"));
            }
        }

        void SharedSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the description-only setting triggers a rebuild. Other property names are
            // ignored.
            if (SharedSettings.ShowOnlyDtcDescriptionPropertyName == e.PropertyName)
            {
                UpdateCollection();
            }
        }
    }
}

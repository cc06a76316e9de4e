using System;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// The way a search in the test list moves through the rows.
    /// </summary>
    public enum FindDirection
    {
        Up,
        Down
    }

    /// <summary>
    /// Text search in the run suite editor's test list.
    /// </summary>
    public class SearchEngine
    {
        /// <summary>
        /// Where a search stands: the row the next step starts from (CurrentRecord, -1 before the
        /// first search), the row of the last hit (FoundRecord, -1 for none), whether the last
        /// pass matched (MatchStatus), the direction and the case option.
        /// </summary>
        public class SearchState
        {
            public SearchState()
            {
                FoundRecord = -1;
                CurrentRecord = -1;
                Direction = FindDirection.Down;
            }

            public int FoundRecord { get; private set; }

            public int CurrentRecord { get; set; }

            public bool MatchStatus { get; private set; }

            public bool Matchcase { get; set; }

            public FindDirection Direction { get; set; }

            /// <summary>
            /// Records the row of a hit, or -1 to clear it.
            /// </summary>
            public void ExitRecord(int record)
            {
                FoundRecord = record;
            }

            /// <summary>
            /// Records whether the current pass has matched.
            /// </summary>
            public void RoundTrip(bool matched)
            {
                MatchStatus = matched;
            }

            /// <summary>
            /// Whether text contains find, with or without regard to case as Matchcase says.
            /// </summary>
            public bool CaseBasedOrIndependentSearch(string find, string text)
            {
                if (string.IsNullOrEmpty(find) || text == null)
                {
                    return false;
                }
                return text.IndexOf(find, Matchcase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
            }

            /// <summary>
            /// Forgets the last match.
            /// </summary>
            public void Reset()
            {
                MatchStatus = false;
            }
        }
    }
}

/*
 * Describes one disc in a binder: its label, size, sleeve, comments, owning binder and files, with
 * a lookup that scans the loaded disc list for a name. LoadDb fills every property and links each
 * disc back to its binder, which SleeveOccupied dereferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CD_Beaver.BusinessObjects
{
    public class Disc : Entity
    {
        private string _label;
        private string _sleeve;
        /// <summary>
        /// Size is kept as the attribute's text, not parsed into a number.
        /// </summary>
        private string _size;
        private string _comments;
        private Binder _binder;
        private List<File> _files;

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public string Sleeve
        {
            get { return _sleeve; }
            set { _sleeve = value; }
        }

        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public Binder Binder
        {
            get { return _binder; }
            set { _binder = value; }
        }

        public List<File> Files
        {
            get { return _files; }
            set { _files = value; }
        }

        /// <summary>
        /// Names are compared across all binders; true when one or more discs have this name.
        /// </summary>
        public static bool Exists(string name)
        {
            Disc d = null;
            try
            {
                // Reads Globals.Discs, so the answer reflects only what LoadDb last published; the
                // first match suffices, so duplicate names still give true.
                d = Globals.Discs.Where(disc => disc.Name == name).FirstOrDefault<Disc>();
            }
            catch (InvalidOperationException)
            { }
            return (d != null);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

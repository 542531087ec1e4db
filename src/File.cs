/*
 * Records one file found on a disc: its name, path, size text and creation and modification times,
 * plus links to both its disc and that disc's binder. LoadDb sets both links from the disc being
 * read, so File.Binder always matches Disc.Binder for loaded files.
 */
using System;

namespace CD_Beaver.BusinessObjects
{
    public class File: Entity
    {
        private Disc _disc;
        private Binder _binder;
        private string _path;
        private DateTime _created;
        private DateTime _modified;
        private string _size;

        public Disc Disc
        {
            get { return _disc; }
            set { _disc = value; }
        }

        public Binder Binder
        {
            get { return _binder; }
            set { _binder = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }

        public DateTime Modified
        {
            get { return _modified; }
            set { _modified = value; }
        }

        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace CD_Beaver.BusinessObjects
{
    public class Binder: Entity
    {
        private List<Disc> _discs;
        private List<File> _files;

        public List<Disc> Discs
        {
            get { return _discs; }
            set { _discs = value; }
        }

        public List<File> Files
        {
            get { return _files; }
            set { _files = value; }
        }

        /// <summary>
        /// Throws InvalidOperationException when no binder or more than one binder has this name.
        /// </summary>
        public static Binder GetBinderByName(string name)
        {
            return Globals.Binders.Where(binder => binder.Name == name).Single<Binder>();
        }

        /// <summary>
        /// True when one or more binders have this name.
        /// </summary>
        public static bool Exists(string name)
        {
            Binder b = null;
            try
            {
                b = Globals.Binders.Where(binder => binder.Name == name).FirstOrDefault<Binder>();
            }
            catch (InvalidOperationException)
            { }
            return (b != null);
        }

        /// <summary>
        /// True when one or more discs of the binder are in this sleeve. A disc with no binder
        /// throws NullReferenceException here.
        /// </summary>
        public static bool SleeveOccupied(string sleeve, string binderName)
        {
            Disc d = null;
            try
            {
                d = Globals.Discs.Where(disc => disc.Sleeve == sleeve && disc.Binder.Name == binderName).FirstOrDefault<Disc>();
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

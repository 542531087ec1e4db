/*
 * Holds the database file path and the binder, disc and file lists LoadDb last published.
 */
using System.Collections.Generic;

namespace CD_Beaver.BusinessObjects
{
    public struct Globals
    {
        public static string Database;

        public static List<Binder> Binders;
        public static List<Disc> Discs;
        public static List<File> Files;
    }
}

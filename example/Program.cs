/*
 * Loads the catalogue file named by the first argument into the shared Globals lists, then prints
 * each binder with its discs and each disc's files. When a binder name, sleeve and disc name
 * follow, it also prints what the lookup methods return for them.
 */
using System;
using CD_Beaver.BusinessObjects;

namespace Example
{
    class Program
    {
        /// <summary>
        /// Usage: database.xml [binder sleeve disc]
        /// </summary>
        static void Main(string[] args)
        {
            // Globals.Database has to be set before LoadDb is called, because LoadDb reads the
            // catalogue from that path.
            Globals.Database = args[0];
            Utility.LoadDb();

            foreach (Binder binder in Globals.Binders)
            {
                Console.WriteLine("Binder " + binder.Name);
                foreach (Disc disc in binder.Discs)
                {
                    Console.WriteLine("  Sleeve {0}: {1}, label {2}, size {3}, comments \"{4}\"",
                        disc.Sleeve, disc.Name, disc.Label, disc.Size, disc.Comments);
                    foreach (File file in disc.Files)
                    {
                        // The s format prints a sortable timestamp such as 2009-05-02T10:00:00.
                        Console.WriteLine("    {0} in {1}, size {2}, created {3:s}, modified {4:s}",
                            file.Name, file.Path, file.Size, file.Created, file.Modified);
                    }
                }
            }

            // The lookups need all three optional arguments; with fewer, the program stops after
            // the listing.
            if (args.Length < 4)
                return;

            string binderName = args[1];
            string sleeve = args[2];
            string discName = args[3];
            bool binderExists = Binder.Exists(binderName);
            Console.WriteLine();
            Console.WriteLine("Binder.Exists(\"{0}\"): {1}", binderName, binderExists);
            // SleeveOccupied takes the sleeve first and the binder name second, which is the
            // reverse of the order given in the usage line.
            Console.WriteLine("Binder.SleeveOccupied(\"{0}\", \"{1}\"): {2}", sleeve, binderName, Binder.SleeveOccupied(sleeve, binderName));
            Console.WriteLine("Disc.Exists(\"{0}\"): {1}", discName, Disc.Exists(discName));
            // GetBinderByName also throws InvalidOperationException for an unknown name, so it is
            // called only after Exists has found the binder.
            if (binderExists)
            {
                Console.WriteLine("Binder.GetBinderByName(\"{0}\").Discs:", binderName);
                try
                {
                    foreach (Disc disc in Binder.GetBinderByName(binderName).Discs)
                        Console.WriteLine("  Sleeve {0}: {1}", disc.Sleeve, disc.Name);
                }
                catch (InvalidOperationException e)
                {
                    // Two binders share the name.
                    Console.WriteLine("  " + e.Message);
                }
            }
        }
    }
}

/*
 * Loads the XML database at Globals.Database into linked binder, disc and file objects. Binders
 * are read first; for each, the disc elements naming that binder are read, and for each disc, the
 * file elements naming that disc, so every object is wired to its parent as it is created. The
 * three flat lists are built alongside and published to Globals only after the whole document is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO;

namespace CD_Beaver.BusinessObjects
{
    public class Utility
    {        
        public static void LoadDb()
        {
            List<Binder> binders = new List<Binder>();
            List<Disc> discs = new List<Disc>();
            List<File> files = new List<File>();

            // Load database
            XDocument database = XDocument.Load(Globals.Database);

            var b_query = from b in database.Elements("database").Elements("binders").Elements("binder") select b;
            
            // Traverse binders
            foreach (XElement binder in b_query)
            {
                Binder n_binder = new Binder();
                n_binder.Name = binder.Attribute("name").Value;
                n_binder.Files = new List<File>();
                binders.Add(n_binder);

                List<Disc> n_discs = new List<Disc>();
                // Discs whose binder attribute matches no binder element are never loaded; this
                // query rescans all disc elements once per binder.
                var d_query =
                        from d in database.Elements("database").Elements("discs").Elements("disc")
                        where (d.Attribute("binder").Value == n_binder.Name)
                        select d;
                // Traverse discs
                foreach (XElement disc in d_query)
                {
                    Disc n_disc = new Disc();
                    // A missing attribute makes Attribute return null, so Value throws and the
                    // load stops.
                    n_disc.Name = disc.Attribute("name").Value;
                    n_disc.Sleeve = disc.Attribute("sleeve").Value;
                    n_disc.Size = disc.Attribute("size").Value;
                    n_disc.Label = disc.Attribute("label").Value;
                    n_disc.Comments = disc.Attribute("comments").Value;
                    n_disc.Binder = n_binder;

                    
                    List<File> n_files = new List<File>();
                    // Files are matched by disc name alone, so a file is attached to every loaded
                    // disc sharing that name, in whichever binders they sit.
                    var f_query =
                            from f in database.Elements("database").Elements("files").Elements("file")
                            where (f.Attribute("disc").Value == n_disc.Name)
                            select f;

                    // Traverse files
                    foreach (XElement file in f_query)
                    {
                        File n_file = new File();
                        n_file.Name = file.Attribute("name").Value;                        
                        n_file.Size = file.Attribute("size").Value;
                        // Parsed with the current culture's date format; text it cannot read
                        // throws FormatException.
                        n_file.Created = Convert.ToDateTime(file.Attribute("created").Value);
                        n_file.Modified = Convert.ToDateTime(file.Attribute("modified").Value);
                        n_file.Path = file.Attribute("path").Value;
                        n_file.Disc = n_disc;
                        n_file.Binder = n_binder;
                        n_files.Add(n_file);
                        n_binder.Files.Add(n_file);
                     
                        files.Add(n_file);
                    }
                    n_disc.Files = n_files;
                    n_discs.Add(n_disc);

                    discs.Add(n_disc);
                }
                n_binder.Discs = n_discs;
            }
            // Assigned last, so an exception above leaves the previous lists in Globals untouched.
            Globals.Binders = binders;
            Globals.Discs = discs;
            Globals.Files = files;
        }        
    }
}

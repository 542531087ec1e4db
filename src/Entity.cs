/*
 * Gives every entity a name, storing each comma in it as a semicolon.
 */
using System;

namespace CD_Beaver.BusinessObjects
{
    public abstract class Entity
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value.Replace(',', ';'); }
        }
    }
}

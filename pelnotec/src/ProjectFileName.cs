/*
 * Wraps a file name string with no checks, so a null name is stored and returned as is.
 */
namespace pelnotec
{
    public class ProjectFileName
    {

        private string _Value;

        public ProjectFileName(string aString)
        {
            this._Value = aString;
        }

        public string Value 
        { 
            get
            {
                return this._Value;
            } 
        }

    }
}

using System;

namespace cry_manage
{
    /// <summary>
    /// The values the parameter dialog hands back: isOk is 1 after a valid OK and 0 when the
    /// dialog was closed.
    /// </summary>
    public class pri_param
    {
        public int isOk = 0;
        public DateTime date_from;
        public DateTime date_to;
        public int rvc_from;
        public int rvc_to;
        public int number_from;
        public int number_to;
    }
}

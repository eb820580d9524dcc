/*
 * Holds one integer index for the casing step, -1 until set.
 */
using System;

namespace AlvaLor.Logic.Page3CasingModel
{
    public class CasingModel
    {

        private int index = -1;

        public int Index
        {
            get{ return index; }
            set{ index = value; }
        }


    }
}

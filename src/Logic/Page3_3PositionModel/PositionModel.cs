/*
 * Holds the chosen mounting position as an index and a display name; nothing here keeps the two in
 * step.
 */
using System;

namespace AlvaLor.Logic.Page3_3PositionModel
{
    public class PositionModel
    {
        private int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }


        private string positionName;

        public string PositionName
        {
            get { return positionName; }
            set { positionName = value; }
        }



    }
}

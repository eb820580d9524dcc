/*
 * Holds the chosen case group, the chosen case row and an index; matchCursor takes this type as
 * the case to fit devices into.
 */
using AlvaLor.Database.Models;
using System;

namespace AlvaLor.Logic.Page3_2ChooseArticleModel
{
    public class ChooseArticleModel
    {

        private int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        private gehaeuse_gr _CaseGroup;

        public gehaeuse_gr CaseGroup
        {
            get { return _CaseGroup; }
            set { _CaseGroup = value; }
        }

        /// <summary>
        /// Null until set; nothing checks that it belongs to CaseGroup.
        /// </summary>
        private gehaeuse _Case;

        public gehaeuse Case
        {
            get { return _Case; }
            set { _Case = value; }
        }


    }
}

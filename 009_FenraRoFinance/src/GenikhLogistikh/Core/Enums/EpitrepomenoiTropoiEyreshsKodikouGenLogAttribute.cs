/*
 * Attribute that stores an ordered list of TroposEyresisSxetikoyGenLog values on a field, which
 * callers read back through EpitrepomenoiTropoiSortedList. Each constructor appends its arguments
 * in the order given, so enumerating the list yields them in that same order.
 */
using System;
using System.Collections;

namespace FenraRo.Finance.GenikhLogistikh.Core.Enums
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute : System.Attribute
    {
        /// <summary>
        /// Keys are insertion positions taken from Count just before each Add: 0, 1, 2 and so on.
        /// Because SortedList orders by key, this keeps argument order and lets one value appear
        /// twice. For example, (A, B, A) gives keys 0→A, 1→B, 2→A.
        /// </summary>
        private SortedList lst = new SortedList();

        public EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute(TroposEyresisSxetikoyGenLog troposEyresis)
        {
            lst.Add(lst.Count, troposEyresis);
        }
        public EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute(
            TroposEyresisSxetikoyGenLog troposEyresis1
           , TroposEyresisSxetikoyGenLog troposEyresis2
            )
        {
            lst.Add(lst.Count, troposEyresis1);
            lst.Add(lst.Count, troposEyresis2);
        }
        public EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute(
            TroposEyresisSxetikoyGenLog troposEyresis1
            , TroposEyresisSxetikoyGenLog troposEyresis2
            , TroposEyresisSxetikoyGenLog troposEyresis3
            )
        {
            lst.Add(lst.Count, troposEyresis1);
            lst.Add(lst.Count, troposEyresis2);
            lst.Add(lst.Count, troposEyresis3);
        }

        public EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute(
            TroposEyresisSxetikoyGenLog troposEyresis1
            , TroposEyresisSxetikoyGenLog troposEyresis2
            , TroposEyresisSxetikoyGenLog troposEyresis3
            , TroposEyresisSxetikoyGenLog troposEyresis4
            )
        {
            lst.Add(lst.Count, troposEyresis1);
            lst.Add(lst.Count, troposEyresis2);
            lst.Add(lst.Count, troposEyresis3);
            lst.Add(lst.Count, troposEyresis4);
        }
        /// <summary>
        /// Accepts any number of values. An empty array leaves the list empty.
        /// </summary>
        public EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute(
            TroposEyresisSxetikoyGenLog[] tropoiEyresis )
        {
            foreach(var x in tropoiEyresis)
            {
                lst.Add(lst.Count, x);
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller's Add or Remove changes the
        /// attribute's data.
        /// </summary>
        public SortedList EpitrepomenoiTropoiSortedList
        {
            get
            {
                return lst;
            }
        }


    }
}

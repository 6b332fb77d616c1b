using System;
using System.Collections;
using System.Xml.Serialization;

namespace REClientManager
{
    #region ComboManager
    /// <summary>
    /// This is a serializable managed collection class.
    /// </summary>
    [XmlRoot("ComboManager")]
    public class ComboManager
    {
        /// <summary>
        /// Untyped list of ComboValues; the XmlArray attributes on Combos name the serialized
        /// elements Combos/Combo.
        /// </summary>
        private ArrayList combos;

        //a private and static variable holding the shared instance
        private static ComboManager bi;

        //this auto-property holds the shared instance.
        public static ComboManager ComboValuesManager { get => bi; set => bi = value; }

        //Constructor
        public ComboManager()
        {
            combos = new ArrayList();
        }

        /// <summary>
        /// Gets the combos.
        /// </summary>
        /// <value>The combos.</value>
        [XmlArray("Combos")]
        [XmlArrayItem("Combo", typeof(ComboValues))]
        public ArrayList Combos
        {
            get
            {
                return combos;
            }
        }

        /// <summary>
        /// This method will add a ComboValues instance to the list.
        /// </summary>
        /// <param name="combo">A ComboValues instance</param>
        public bool Add(ComboValues combo)
        {
            //call arraylist method Add to add a combo to our collection.
            combos.Add(combo);

            return true;
        }

        /// <summary>
        /// This method will update a record in the list.
        /// </summary>
        /// <param name="combo">A ComboValues instance</param>
        /// <returns>bool</returns>
        public bool Update(ComboValues combo)
        {
            //find the ComboValues with the same ComboID (the list is kept in the order entries were added)
            int pos = combos.IndexOf(Get(combo.ComboID));

            //found an instance
            if (pos >= 0)
            {
                //Update that Instance
                combos[pos] = combo;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// This method will remove a record from the list.
        /// </summary>
        /// <param name="comboID">String</param>
        /// <returns>bool</returns>
        public bool Remove(string comboID)
        {
            // Only the first entry with a matching ComboID is removed; returning straight away
            // avoids iterating a list that has changed.
            foreach (ComboValues cv in combos)
            {
                if (cv.ComboID == comboID)
                {
                    combos.Remove(cv);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method will get a record from the list.
        /// </summary>
        /// <param name="comboID">String</param>
        /// <returns>The matching ComboValues, or null</returns>
        public ComboValues Get(string comboID)
        {
            // The first match wins when ComboIDs repeat; null means no match.
            foreach (ComboValues cv in combos)
            {
                if (cv.ComboID == comboID)
                {
                    return cv;
                }
            }
            return null;
        }
    }
    #endregion
}

/*
 * Groups color results by Key so that every element sharing a key can be given the same color in
 * one step.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    public class SenModelColorData
    {
        public Dictionary<int, IList<SenElementColorData>> Data { get; set; } = new Dictionary<int, IList<SenElementColorData>>();

        public void AddColorData(SenElementColorData colorData)
        {
            if (colorData == null)
            {
                return;
            }

            // Null and invalid entries are dropped silently; the first valid entry with a new key
            // creates that key's list.
            if (colorData.IsValid)
            {
                if (!Data.ContainsKey(colorData.Key))
                {
                    Data.Add(colorData.Key, new List<SenElementColorData>());
                }

                Data[colorData.Key].Add(colorData);
            }
        }
    }
}

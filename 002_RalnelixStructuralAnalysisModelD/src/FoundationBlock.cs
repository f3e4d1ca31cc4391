/*
 * Holds a foundation block's three dimensions A, B and H1 and its material as plain settable
 * values, with no checks or derived quantities.
 */
using System.Xml.Serialization;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class FoundationBlock: ProjectObjectBase
    {
        private double a;
        private double b;
        private double h1;
        private Material material;

        public double A
        {
            get { return a; }
            set { a = value; }
        }

        public double B
        {
            get { return b; }
            set { b = value; }
        }

        public double H1
        {
            get { return h1; }
            set { h1 = value; }
        }

        public Material Material
        {
            get { return material; }
            set { material = value; }
        }


        public FoundationBlock() { }
        /// <summary>
        /// Sets only Id and Name; the dimensions stay 0 and Material stays null until assigned.
        /// </summary>
        public FoundationBlock(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }


    }
}

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// One row of internal forces for a section at a given position. Every value is supplied
    /// through the constructor, and there is no parameterless one.
    /// </summary>
    public class ResultsTable : ProjectObjectBase
    {
        public string Case { get; set; }
        public string Section { get; set; }
        public double Dx { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Bending moment in the direction of local X axis*.
        /// </summary>
        public double Mx { get; set; }
        /// <summary>
        /// Bending moment in the direction of local Y axis*.
        /// </summary>
        public double My { get; set; }
        /// <summary>
        /// Torsional moment in the direction of local X axis*.
        /// </summary>
        public double Mxy { get; set; }
        /// <summary>
        /// Shear forces in the direction of local X axis*.
        /// </summary>
        public double Vx { get; set; }
        /// <summary>
        /// Shear forces in the direction of local Y axis*.
        /// </summary>
        public double Vy { get; set; }
        /// <summary>
        /// Normal forces in the direction of local X axis*.
        /// </summary>
        public double Nx { get; set; }
        /// <summary>
        /// Normal forces in the direction of local Y axis*.
        /// </summary>
        public double Ny { get; set; }
        /// <summary>
        /// In-plane shear forces.
        /// </summary>
        public double Nxy { get; set; }

        /// <summary>
        /// The parameter is named caze because case is a C# keyword; it is stored in Case.
        /// </summary>
        public ResultsTable(int id, string name, string caze, string section, double dx, double x, double y, double z, double mx, double my, double mxy, double vx, double vy, double nx, double ny, double nxy)
        {
            Id = id;
            Name = name;
            Case = caze;
            Section = section;
            Dx = dx;
            X = x;
            Y = y;
            Z = z;
            Mx = mx;
            My = my;
            Mxy = mxy;
            Vx = vx;
            Vy = vy;
            Nx = nx;
            Ny = ny;
            Nxy = nxy;
        }
    }
}

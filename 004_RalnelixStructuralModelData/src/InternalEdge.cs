namespace Ralnelix.Structural.ModelData
{
    public class InternalEdge : ProjectObjectBase
    {
        /// <summary>
        /// Ссылка на плиту
        /// </summary>
        public string Member1 { get; set; }

        public double Length{get; set;}

        private Enums.BeamShapeType shape;
        public Enums.BeamShapeType Shape
        {
            get { return this.shape; }
            set { this.shape = value; }
        }
        /// <summary>
        /// Ссылка на сечение 
        /// </summary>
        public Member2d Member2D { get; set; }

        /// <summary>
        /// Ссылка на коллекцию габаритов контура плиты
        /// </summary>
        public Member2dGeometries TableOfGeometry { get; set; }

        /// <summary>
        /// Resets all fields; Member2D and TableOfGeometry are left null until the constructor
        /// assigns them.
        /// </summary>
        private void initialize()
        {
            this.Member2D = null;
            this.Member1 = "";
            this.Length = 0;
            this.shape = Enums.BeamShapeType.Line;
            this.TableOfGeometry = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="beamId">Id</param>
        /// <param name="mem2d">Ref to 2d Member</param>
        /// <param name="tog">Ref to table of geometry</param>
        public InternalEdge(int beamId, Member2d mem2d, Member2dGeometries tog)
        {
            initialize();
            // Id derives from the beam Id, e.g. beam 25 gives 251 and name "IN251"; beam Ids above
            // about 214 million overflow int.
            this.Id = beamId *10+1;
            this.Name = "IN" + this.Id.ToString();

            this.Member2D = mem2d;
            this.TableOfGeometry = tog;
        }
    }
}

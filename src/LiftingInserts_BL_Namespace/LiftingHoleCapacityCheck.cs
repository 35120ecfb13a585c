/*
 * Provides two helpers for the lifting insert logic. LiftingHoleCapacityCheck keeps the check data
 * and a LiftingHoleSpecification after Initialize. RunCapacityCheck then compares the
 * specification's capacity for the configured materials and hole diameter with a given cast unit
 * mass. Inputs wraps one selected model object, set through InputPartAsModelObject, and uses its
 * runtime class name to resolve the part itself, its assembly, that assembly's main part, or a
 * centre of gravity read from COG_X/Y/Z report properties. Most lookups catch exceptions and
 * return null or leave the ref point unchanged, so an unset input or an unsupported type gives an
 * empty result instead of an error.
 */
namespace LiftingInserts_BL_Namespace
{
    /// <summary>
    /// Initialize must run before RunCapacityCheck. Otherwise both fields are null, the check
    /// throws internally and reports false.
    /// </summary>
    public class LiftingHoleCapacityCheck
    {
        #region Declarations
        private const double FACTOR_KG_TO_NEWTON        = 10;
        private const double FACTOR_NEWTON_TO_KILONEWTON= 0.001;
        private const double ANGLE_EPSILON              = 0.1;

        private LiftingHoleCapacityCheckData m_oData;
        private LiftingHoleSpecification m_oSpecification;
        #endregion

        /// <summary>
        /// Returns false only if constructing the specification throws; the data reference is
        /// stored exactly as given, null included.
        /// </summary>
        public bool Initialize(LiftingHoleCapacityCheckData oData)
        {
            bool m_bReturn = true;
            try
            {
                m_oData = oData;
                m_oSpecification = new LiftingHoleSpecification();
            }
            catch
            {
                m_bReturn = false;
            }
            return m_bReturn;
        }

        /// <summary>
        /// Returns true only when the capacity is at least the mass: a capacity of 2000 against a
        /// mass of 2000 passes, and against 2001 fails. Any exception, for example from a null
        /// material or geometry object in the data, also yields false.
        /// </summary>
        public bool RunCapacityCheck(double dCastUnitMass)
        {
            bool m_bReturn = false;
            try
            {
                double capacity = m_oSpecification.GetCapacity(m_oData.oMaterial.iLiftingPartMaterial, m_oData.oMaterial.iLiftingHolePipeMaterial, m_oData.oGeometry.LiftingHoleDiameter);
                if(capacity >= dCastUnitMass)
                {
                    m_bReturn = true;
                }
            }
            catch
            {
                m_bReturn = false;
            }
            return m_bReturn;
        }
    }

    /// <summary>
    /// InputPartAsModelObject must be set before the other members are used. While it is null,
    /// GetType throws; the lookups catch that and return null, but GetInputPartType does not catch
    /// it.
    /// </summary>
    public class Inputs
    {
        #region Declarations

        /// <summary>
        /// These strings are compared with GetType().Name, the short name of the runtime class.
        /// Only these exact classes match, and any other type falls to default and gives null.
        /// </summary>
        private const string MODEL_OBJECT_TYPE_CAST_UNIT            = "Assembly";
        private const string MODEL_OBJECT_TYPE_BEAM                 = "Beam";
        private const string MODEL_OBJECT_TYPE_POLYBEAM             = "PolyBeam";
        private const string MODEL_OBJECT_TYPE_CONTOUR_PLATE        = "ContourPlate";
        
        /// <summary>
        /// The same report property names CenterOfGravity reads. Here the values are used as
        /// reported, with no work plane transform.
        /// </summary>
        private const string REPORT_PROPERTY_CENTER_OF_GRAVITY_X    = "COG_X";
        private const string REPORT_PROPERTY_CENTER_OF_GRAVITY_Y    = "COG_Y";
        private const string REPORT_PROPERTY_CENTER_OF_GRAVITY_Z    = "COG_Z";

        private Tekla.Structures.Model.Model m_oModel;
        private Tekla.Structures.Model.ModelObject m_oInputPart;

        #endregion

        public Inputs()
        {
            m_oModel = new Tekla.Structures.Model.Model();
        }

        /// <summary>
        /// The only way m_oInputPart is set; every lookup below dispatches on whatever object is
        /// stored here.
        /// </summary>
        public Tekla.Structures.Model.ModelObject InputPartAsModelObject
        {
            get { return m_oInputPart; }
            set { m_oInputPart = value; }
        }

        /// <summary>
        /// Narrows an assembly's main part to one of the three supported part classes. A null
        /// argument throws on GetType and is caught, so null in gives null out.
        /// </summary>
        private Tekla.Structures.Model.Part GetModelObjectAsPart(Tekla.Structures.Model.ModelObject oModelObject)
        {
            Tekla.Structures.Model.Part oReturnValue = null;

            try
            {
                switch (oModelObject.GetType().Name)
                {
                    case MODEL_OBJECT_TYPE_BEAM:
                        oReturnValue = oModelObject as Tekla.Structures.Model.Beam;
                        break;

                    case MODEL_OBJECT_TYPE_POLYBEAM:
                        oReturnValue = oModelObject as Tekla.Structures.Model.PolyBeam;
                        break;

                    case MODEL_OBJECT_TYPE_CONTOUR_PLATE:
                        oReturnValue = oModelObject as Tekla.Structures.Model.ContourPlate;
                        break;
                    default:
                        break;
                }
            }
            catch { }

            return oReturnValue;
        }

        /// <summary>
        /// Gets input part or Cast Unit main part.
        /// If there is only part selected in the input, it is returned as Tekla.Structures.Model.Part instance.
        /// If input is Cast Unit assembly, then main part of the assembly is returned.
        /// If input is null or assembly's main part type is not Tekla.Structures.Model.Part,
        /// Tekla.Structures.Model.Part with null value is returned.
        /// </summary>
        public Tekla.Structures.Model.Part GetInputPartOrInputCastUnitMainPart()
        {
            Tekla.Structures.Model.Part oReturnValue = null;

            try
            {
                // Unlike GetInputPartsCastUnitMainPart, a selected beam, poly beam or contour
                // plate is returned as itself, even when it is not the main part of its cast unit.
                switch (m_oInputPart.GetType().Name)
                {
                    case MODEL_OBJECT_TYPE_CAST_UNIT:
                        {
                            Tekla.Structures.Model.Assembly oAssembly = m_oInputPart as Tekla.Structures.Model.Assembly;
                            Tekla.Structures.Model.ModelObject oModelObject = oAssembly.GetMainPart() as Tekla.Structures.Model.ModelObject;
                            // For an assembly input, the main part is returned only if its class
                            // is one of the three matched in GetModelObjectAsPart; otherwise the
                            // result is null.
                            oReturnValue = GetModelObjectAsPart(oModelObject);
                        }
                        break;
                    case MODEL_OBJECT_TYPE_BEAM:
                        oReturnValue = m_oInputPart as Tekla.Structures.Model.Beam;
                        break;

                    case MODEL_OBJECT_TYPE_POLYBEAM:
                        oReturnValue = m_oInputPart as Tekla.Structures.Model.PolyBeam;
                        break;

                    case MODEL_OBJECT_TYPE_CONTOUR_PLATE:
                        oReturnValue = m_oInputPart as Tekla.Structures.Model.ContourPlate;
                        break;
                    default:
                        break;
                }
            }
            catch
            { }

            return oReturnValue;
        }

        /// <summary>
        /// Returns all parts of assemlby these part belongs to.
        /// E.g. if input part is Cast Unit, the return value will be Cast Unit and
        /// all of it's parts are stored in the assemlby typed variable.
        /// </summary>
        public Tekla.Structures.Model.Assembly GetInputPartsCastUnit()
        {
            Tekla.Structures.Model.Assembly oReturnValue = null;

            try
            {
                // An assembly input is returned as is. A part input is resolved through its own
                // GetAssembly call.
                switch (m_oInputPart.GetType().Name)
                {
                    case MODEL_OBJECT_TYPE_CAST_UNIT:
                        oReturnValue = m_oInputPart as Tekla.Structures.Model.Assembly;
                        break;

                    case MODEL_OBJECT_TYPE_BEAM:
                        {
                            Tekla.Structures.Model.Beam oModelObject    = new Tekla.Structures.Model.Beam();
                            oModelObject = m_oInputPart as Tekla.Structures.Model.Beam;
                            oReturnValue = oModelObject.GetAssembly() as Tekla.Structures.Model.Assembly;
                        }
                        break;

                    case MODEL_OBJECT_TYPE_POLYBEAM:
                        {
                            Tekla.Structures.Model.PolyBeam oModelObject = new Tekla.Structures.Model.PolyBeam();
                            oModelObject = m_oInputPart as Tekla.Structures.Model.PolyBeam;
                            oReturnValue = oModelObject.GetAssembly() as Tekla.Structures.Model.Assembly;
                        }
                        break;

                    case MODEL_OBJECT_TYPE_CONTOUR_PLATE:
                        {
                            Tekla.Structures.Model.ContourPlate oModelObject = new Tekla.Structures.Model.ContourPlate();
                            oModelObject = m_oInputPart as Tekla.Structures.Model.ContourPlate;
                            oReturnValue = oModelObject.GetAssembly() as Tekla.Structures.Model.Assembly;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            { }

            return oReturnValue;
        }

        /// <summary>
        /// Returns main part of Cast Unit.
        /// </summary>
        public Tekla.Structures.Model.Part GetInputPartsCastUnitMainPart()
        {
            Tekla.Structures.Model.Part oReturnValue = null;

            try
            {
                Tekla.Structures.Model.ModelObject oModelObject = null;

                // An assembly input goes straight to its main part. Every part input goes up to
                // its assembly and back down to that assembly's main part, and the result is then
                // narrowed by GetModelObjectAsPart.
                switch (m_oInputPart.GetType().Name)
                {
                    case MODEL_OBJECT_TYPE_CAST_UNIT:
                        {
                            Tekla.Structures.Model.Assembly oAssembly = m_oInputPart as Tekla.Structures.Model.Assembly;
                            oModelObject = oAssembly.GetMainPart() as Tekla.Structures.Model.ModelObject;
                            oReturnValue = GetModelObjectAsPart(oModelObject);
                        }
                        break;

                    case MODEL_OBJECT_TYPE_BEAM:
                        oModelObject = (m_oInputPart as Tekla.Structures.Model.Beam).GetAssembly().GetMainPart() as Tekla.Structures.Model.ModelObject;
                        oReturnValue = GetModelObjectAsPart(oModelObject);
                        break;

                    case MODEL_OBJECT_TYPE_POLYBEAM:
                        oModelObject = (m_oInputPart as Tekla.Structures.Model.PolyBeam).GetAssembly().GetMainPart() as Tekla.Structures.Model.ModelObject;
                        oReturnValue = GetModelObjectAsPart(oModelObject);
                        break;

                    case MODEL_OBJECT_TYPE_CONTOUR_PLATE:
                        oModelObject = (m_oInputPart as Tekla.Structures.Model.ContourPlate).GetAssembly().GetMainPart() as Tekla.Structures.Model.ModelObject;
                        oReturnValue = GetModelObjectAsPart(oModelObject);
                        break;
                    default:
                        break;
                }
            }
            catch
            { }

            return oReturnValue;
        }

        /// <summary>
        /// Return typeof(m_oInputPart) as System.Type.
        /// </summary>
        public System.Type GetInputPartType()
        {
            // No try here, so with no input set this throws a NullReferenceException to the
            // caller.
            return m_oInputPart.GetType();
        }

        /// <summary>
        /// Gets center of gravity off input part as Tekla.Structures.Geometry3d.Point.
        /// </summary>
        public void GetInputPartCenterOfGravity(ref Tekla.Structures.Geometry3d.Point oCastUnitCenterOfGravity)
        {
            try
            {
                // Reads the input object's own report properties, so for a selected part this is
                // that part's centre, not its cast unit's. If reading throws before the assignment
                // below, the caller's point is left unchanged.
                double xPosition    = -1;
                double yPosition    = -1;
                double zPosition    = -1;

                m_oInputPart.GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_X, ref xPosition);
                m_oInputPart.GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_Y, ref yPosition);
                m_oInputPart.GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_Z, ref zPosition);

                oCastUnitCenterOfGravity = new Tekla.Structures.Geometry3d.Point(xPosition, yPosition, zPosition);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets center of gravity off input cast unit as Tekla.Structures.Geometry3d.Point.
        /// </summary>
        public void GetInputPartsCastUnitsCenterOfGravity(ref Tekla.Structures.Geometry3d.Point oCastUnitCenterOfGravity)
        {
            try
            {
                // The assembly is resolved three times, once per axis, through
                // GetInputPartOrInputCastUnitMainPart. If that returns null, the first read throws
                // and the catch leaves the caller's point unchanged.
                double xPosition    = -1;
                double yPosition    = -1;
                double zPosition    = -1;

                (this.GetInputPartOrInputCastUnitMainPart().GetAssembly() as Tekla.Structures.Model.ModelObject).GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_X, ref xPosition);
                (this.GetInputPartOrInputCastUnitMainPart().GetAssembly() as Tekla.Structures.Model.ModelObject).GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_Y, ref yPosition);
                (this.GetInputPartOrInputCastUnitMainPart().GetAssembly() as Tekla.Structures.Model.ModelObject).GetReportProperty(REPORT_PROPERTY_CENTER_OF_GRAVITY_Z, ref zPosition);

                // The values are the assembly's report values as returned, with -1 kept for any
                // axis the call did not overwrite.
                oCastUnitCenterOfGravity = new Tekla.Structures.Geometry3d.Point(xPosition, yPosition, zPosition);
            }
            catch
            {
            }
        }
    }
}

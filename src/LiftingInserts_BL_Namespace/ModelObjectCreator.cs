using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Polygon = Tekla.Structures.Model.Polygon;

namespace LiftingInserts_BL_Namespace
{
    /// <summary>
    /// Holds one run's state between Initialize and InsertModelObjects: the model connection, the
    /// settings, the inputs, the parent plugin ID and the chosen hole diameter. Methods read these
    /// fields instead of taking them as arguments, so every private method here assumes Initialize
    /// has already filled them.
    /// </summary>
    public class ModelObjectCreator
    {
        /// <summary>
        /// Values match the integer m_oData.oLoops.iLoopDimensionType, which
        /// UseDistanceFromCenterOfGravity, UseDistanceFromElementStart and
        /// UseDistanceFromElementStartAndEnd compare with the literals 0, 1 and 2. Renumbering
        /// these members does not change those tests, so both places must be kept in step.
        /// </summary>
        public enum eLiftingLoopDimensionTypeIndexes : int
        {
            DIMENSION_FROM_CENTER_OF_GRAVITY = 0,
            DIMENSION_FROM_END_ONE_LOOP = 1,
            DIMENSION_FROM_END_BOTH_LOOPS = 2
        }
        /// <summary>
        /// Values match iWallLoopDimensionType. 0 makes InsertModelObjects skip wall-end loops and
        /// leaves the lever-rule weight split in place. 1, 2 and 3 select the same three
        /// positioning modes as the horizontal loops, each shifted up by one, and are tested as
        /// literals in the Use* methods.
        /// </summary>
        public enum eWallEndLiftingLoopDimensionTypeIndexes : int
        {
            NO_LIFTING_LOOPS = 0,
            DIMENSION_FROM_CENTER_OF_GRAVITY = 1,
            DIMENSION_FROM_END_ONE_LOOP = 2,
            DIMENSION_FROM_END_BOTH_LOOPS = 3
        }

        /// <summary>
        /// Input layouts a sub-plugin expects. GetSubPluginType chooses one and
        /// ComponentInputStorage.GetPluginLiftingLoopInputs builds it: one part with three points,
        /// two shells with two points, or two shells plus insulation with two points.
        /// </summary>
        private enum SubPluginInputTypes : int
        {
            OnePart_ThreePoints,
            InnerShellOuterShell_TwoPoints,            
            InnerShellOuterShellInsulation_TwoPoints
        }

        /// <summary>
        /// Role of each sub-component. For loops, the member name from ToString is written into the
        /// LI_SUB_COMPONENT attribute and read back by GetEnumeratorBasedOnString on the next run.
        /// Renaming a member therefore stops existing loops from being recognized, and they would
        /// be created again next to the old ones.
        /// </summary>
        private enum eLiftingPartsCreatedByLiftingInserts : int
        {
            LEFT_HORIZONTAL_LOOP,
            RIGHT_HORIZONTAL_LOOP,
            END_LOOP_HIGHER,
            END_LOOP_LOWER,
            LIFTING_ANCHOR
        }

        /// <summary>
        /// Integer order must match the values stored in the FixedMainView user property: TOP 0,
        /// BACK 1, BOTTOM 2, START 3, END 4, FRONT 5. Both top-in-form axis methods cast these
        /// members to int and compare them with the property value.
        /// </summary>
        private enum eTopInFormEnum : int
        {
            TOP,
            BACK,
            BOTTOM,
            START,
            END,
            FRONT
        }

        /// <summary>
        /// These names are set as Component.Name for the built-in plugin types.
        /// CheckIfSelectedLiftingComponentHasPercentOfElementWeightAttribute also compares against
        /// them to decide whether the percent-of-weight attribute is written on the loops.
        /// </summary>
        public const string LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME = "LiftingLoopRoundBar";
        public const string LIFTING_LOOP_STRAND_COMPONENT_NAME = "LiftingLoopStrand";
        public const string PINTOS_SC_LOOP_COMPONENT_NAME = "PintosSCLoop";
        public const string PEIKKO_PNLF_LOOP_COMPONENT_NAME = "PNLF";
        public const string ANSTAR_AN_LIFTING_ANCHOR_COMPONENT_NAME = "AnstarAN";
        public const string PINTOS_PB_LOOP_COMPONENT_NAME = "PintosPBLoop";
        public const string PINTOS_SA_LOOP_COMPONENT_NAME = "PintosSALoop";

        /// <summary>
        /// Marker for a loop distance that is still to be computed. The two
        /// CalculateSmartDefaultValues methods replace any distance equal to double.MaxValue with a
        /// fraction of the cast unit length measured in the insertion plane.
        /// </summary>
        public const double THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME = double.MaxValue;

        private const string NOT_ENOUGH_CAPACITY_FOR_LIFTING_HOLE = "Capacity check for lifting hole failed";
        private const string BOTH_LOOPS_ON_THE_SAME_HALF_OF_THE_ELEMENT_CALCULATIONS_WRONG = "Both lifting parts have been inserted on the same half of the element compared to element's center of gravity.\n\nCalculations for loop capacity check are incorrect!";
        private const string LIFTING_HOLE_OUTSIDE_ELEMENT_CHECK_DIMENSIONS = "Lifting hole is outside column! Please check dimensions. \n\nNo hole was created.";
        private const string ERROR = "Error";
        private const string WARNING = "Warning";
        private const string ERROR_MATERIAL_TYPE_UNKNOWN = "Material type unknown: ";
        private const string COULD_NOT_DETERMINE_INNER_AND_OUTER_SHELL = "Could not reliably determine inner and outer panels, anchor insertion could fail!\nPlease check that class for inner panel has beeen given.";

        /// <summary>
        /// Name of the integer user property on the cast unit main part that says which face lies
        /// on top in the form. A value still at -1 after reading is treated as not set and triggers
        /// the TOP_IN_FORM_NOT_SET message.
        /// </summary>
        private const string TOP_IN_FORM_UDA = "FixedMainView";
        private const string TOP_IN_FORM_NOT_SET = "Top in Form Face has not been set! Using top face instead.";

        /// <summary>
        /// Compared with GetType().Name of model objects in GetPartPartOfModelObject and
        /// GetFatherPartForLiftingHole, so the strings must equal the API class names exactly,
        /// including case.
        /// </summary>
        private const string MODEL_OBJECT_TYPE_CAST_UNIT = "Assembly";
        private const string MODEL_OBJECT_TYPE_BEAM = "Beam";
        private const string MODEL_OBJECT_TYPE_POLYBEAM = "PolyBeam";
        private const string MODEL_OBJECT_TYPE_CONTOUR_PLATE = "ContourPlate";

        /// <summary>
        /// Report property names read through GetReportProperty. The MATERIAL_TYPE_* strings below
        /// are compared with what the MATERIAL_TYPE report returns, and they decide weight, shell,
        /// insulation and father-part selection.
        /// </summary>
        private const string REPORT_VALUE_MATERIAL_TYPE = "MATERIAL_TYPE";
        private const string REPORT_VALUE_CLASS = "CLASS_ATTR";
        private const string REPORT_VALUE_WEIGHT = "WEIGHT";
        private const string MATERIAL_TYPE_STEEL = "STEEL";
        private const string MATERIAL_TYPE_CONCRETE = "CONCRETE";
        private const string MATERIAL_TYPE_MISCELLANEOUS = "MISCELLANEOUS";
        private const string MATERIAL_TYPE_REBAR = "REBAR";

        /// <summary>
        /// Steel parts with one of these classes are left out of the cast unit weight in
        /// AddPartWeight; the class is compared as text.
        /// </summary>
        private const string CLASS_100 = "100";
        private const string CLASS_101 = "101";

        /// <summary>
        /// Attribute written on both loops with the share of the element weight each loop carries,
        /// in percent and rounded to two decimals.
        /// </summary>
        private const string LIFTING_LOOP_ROUND_BAR_CAPACITY_CHECK_VALUE_PERCENT_OF_ELEMENT_WEIGHT = "PercentOfElemWeight";

        /// <summary>
        /// The lifting-angle attribute differs per plugin. The round-bar component and one other
        /// take a double angle under this name, while the third variant takes an integer option
        /// under a different name. SetLiftingAngleZeroIfElementIsRotatedDuringLifting writes zero
        /// in whichever type fits.
        /// </summary>
        private const string ROUND_BAR_PLUGIN_LIFTING_ANGLE_ATTRIBUTE = "AngleOfLifting";
        private const string PINTOS_SA_LOOP_PLUGIN_LIFTING_ANGLE_ATTRIBUTE = "AngleOfLifting";
        private const double LIFTING_ANGLE_ZERO = 0;

        private const string PINTOS_PB_LOOP_PLUGIN_LIFTING_ANGLE_ATTRIBUTE = "LiftingAngle";
        private const int LIFTING_ANGLE_ZERO_OPTION = 0;

        /// <summary>
        /// Type names of the parent plugin's children that may be sub-components made here.
        /// GetComponentsInsertedByLiftingInserts compares them with GetType().Name before reading
        /// the tag.
        /// </summary>
        private const string COMPONENT_TYPE_COMPONENT = "Component";
        private const string COMPONENT_TYPE_CUSTOM_PART = "CustomPart";

        /// <summary>
        /// Attribute set on every sub-component created here. Its value names the role, so the
        /// component can be found and modified on later runs instead of being duplicated.
        /// </summary>
        private const string COMPONENT_CREATED_BY_LIFTING_INSERTS_IDENTIFY_ATTRIBUTE = "LI_SUB_COMPONENT";
        private const string LEFT_LIFTING_LOOP_IDENTIFY_NAME = "LeftLiftingLoop";
        private const string RIGHT_LIFTING_LOOP_IDENTIFY_NAME = "RightLiftingLoop";
        private const string END_TOP_LIFTING_LOOP_IDENTIFY_NAME = "EndTopLiftingLoop";
        private const string END_BOTTOM_LIFTING_LOOP_IDENTIFY_NAME = "EndBottmLiftingLoop";
        private const string LIFTING_ANCHOR_IDENTIFY_NAME = "LiftingAnchor";

        /// <summary>
        /// Passed as bModifyExistingComponent to InsertHorizontalLiftingLoopAsCustomComponent.
        /// false loads the family's standard attribute file; true rewrites the attributes the
        /// existing component already holds.
        /// </summary>
        private const bool RESET_ATTRIBUTES = true;
        private const bool CREATE_NEW_COMPONENT = false;

        private const bool MODIFY_EXISTING_COMPONENT = true;

        private const string MATERIAL_CONCRETE_UNDEFINED = "Concrete_Undefined";
        private const string MATERIAL_STEEL_UNDEFINED = "Steel_Undefined";
        private const string MATERIAL_PLASTICS_IN_FINNISH = "MUOVI";

        /// <summary>
        /// Pipe wall thicknesses. SetLiftingHolePipeAttributes adds twice the wall to the hole
        /// diameter and builds the profile string PD&lt;outer&gt;*&lt;wall&gt; from it together
        /// with PIPE_PROFILE.
        /// </summary>
        private const double LIFTING_HOLE_PIPE_MATERIAL_PLASTICS_THICKNESS = 3;
        private const double LIFTING_HOLE_PIPE_MATERIAL_STEEL_THICKNESS = 5;
        private const string LIFTING_HOLE_PIPE_NAME_STEEL_IN_FINNISH = "TERÄSPUTKIVAHVISTE";
        private const string LIFTING_HOLE_PIPE_NAME_PLASTICS_IN_FINNISH = "MUOVIPUTKI";

        private const string CLASS_FOR_EMBEDS = "101";

        private const string PIPE_PROFILE = "PD";

        /// <summary>
        /// Lengths in model millimetres. TEN_METERS_LONG_LINE_SEGMENT is the reach of the probe
        /// lines used to hit solids, so geometry farther than that from a probe point is not found.
        /// </summary>
        private const double ONE_METER = 1000;
        private const double TEN_METERS_LONG_LINE_SEGMENT = 10000;

        /// <summary>
        /// Degrees. InputPartOrIsColum converts it to radians before comparing it with the result
        /// of GetAngleBetween.
        /// </summary>
        private const double ANGLE_EPSILON = 0.01;
        private const double DEGREES_45 = 45;

        private const double PERCENT_50 = 50;

        /// <summary>
        /// Fractions of the cast unit length used for the smart defaults. For example, a 10000 long
        /// unit gets loops 3000 from the center of gravity and 2000 from each end.
        /// </summary>
        private const double DEFAULT_LOOP_DISTANCE_FROM_CENTER_FACTOR = 0.3;
        private const double DEFAULT_LOOP_DISTANCE_FROM_END_FACTOR = 0.2;

        /// <summary>
        /// -1 is the initial not-found value for hole diameter indexes. It is also the Number given
        /// to custom components, where plugins get BaseComponent.PLUGIN_OBJECT_NUMBER instead.
        /// </summary>
        private const int DEFAULT_INTEGER_VALUE = -1;

        /// <summary>
        /// Candidate hole diameters, tried from smallest to largest by
        /// TryToSelectBigEnoughLiftingHole. LIFTING_HOLE_DIAMETER_100 is also used as the 100
        /// offset between plugin input points, as the anchor's second-point offset and as the
        /// factor that turns a ratio into a percent. Changing its value moves those too.
        /// </summary>
        private const double LIFTING_HOLE_DIAMETER_70 = 70;
        private const double LIFTING_HOLE_DIAMETER_80 = 80;
        private const double LIFTING_HOLE_DIAMETER_100 = 100;
        private const double LIFTING_HOLE_DIAMETER_120 = 120;
        private const double LIFTING_HOLE_DIAMETER_140 = 140;

        /// <summary>
        /// Record of one sub-component found under the parent plugin: its component name, the role
        /// read from its tag attribute, and its model ID for reselecting it.
        /// </summary>
        private struct tInfoOfComponentsInsertedWithLiftingInsert
        {
            public string sComponentName;
            public eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts;
            public int iComponentID;

            public tInfoOfComponentsInsertedWithLiftingInsert(string sComponentName_, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts_, int iComponentID_)
            {
                sComponentName = sComponentName_;
                eLiftingPartCreatedByLiftingInserts = eLiftingPartCreatedByLiftingInserts_;
                iComponentID = iComponentID_;
            }
        }

        /// <summary>
        /// Wraps the points and parts computed for one lifting part. It turns them into a
        /// ComponentInput in the layout that a plugin or a custom component expects, and the offset
        /// methods edit its points in place before that happens.
        /// </summary>
        private class ComponentInputStorage
        {
            private ModelObjectCreator.LiftingLoopComponentInput oLiftingLoopComponentInput;

            public ComponentInputStorage()
            {
                // An empty part list and three new points. This is what the caller keeps when no
                // dimensioning mode matched and nothing replaced the storage.
                oLiftingLoopComponentInput = new ModelObjectCreator.LiftingLoopComponentInput();
            }

            /// <summary>
            /// Copy constructor. The new LiftingLoopComponentInput receives the same list and point
            /// objects, so code working on the copy must replace them rather than edit them if the
            /// original is to stay unchanged.
            /// </summary>
            public ComponentInputStorage(ComponentInputStorage oComponentInputStorage_)
            {
                oLiftingLoopComponentInput = new ModelObjectCreator.LiftingLoopComponentInput(oComponentInputStorage_.LiftingLoopComponentInput);
            }

            public ComponentInputStorage(List<ModelObject> oComponentInputParts, Point oInputPoint1, Point oInputPoint2, Point oInputPoint3)
            {
                oLiftingLoopComponentInput = new ModelObjectCreator.LiftingLoopComponentInput(oComponentInputParts, oInputPoint1, oInputPoint2, oInputPoint3);
            }

            public ModelObjectCreator.LiftingLoopComponentInput LiftingLoopComponentInput
            {
                get
                {
                    return oLiftingLoopComponentInput;
                }
                set
                {
                    oLiftingLoopComponentInput = value;
                }
            }

            /// <summary>
            /// Custom components get only the first two points, for example the two ends of a
            /// vector. The part list and the third point are not passed, and any exception leaves a
            /// partly filled input.
            /// </summary>
            public ComponentInput GetCustomComponentLiftingLoopInputs()
            {
                ComponentInput oComponentInput = new ComponentInput();
                try
                {
                    oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint1);
                    oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint2);
                }
                catch
                {

                }

                return oComponentInput;
            }

            /// <summary>
            /// Adds parts and points in the order the sub-plugin reads them. The part list needs at
            /// least one, two or three objects for the three layouts; an index out of range is
            /// swallowed, so a short list gives an input missing its later items instead of an
            /// error.
            /// </summary>
            public ComponentInput GetPluginLiftingLoopInputs(SubPluginInputTypes subPluginType)
            {
                ComponentInput oComponentInput = new ComponentInput();
                try
                {
                    if (subPluginType == SubPluginInputTypes.InnerShellOuterShell_TwoPoints)
                    {
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[0]);
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[1]);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint1);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint2);
                    }
                    else if (subPluginType == SubPluginInputTypes.OnePart_ThreePoints)
                    {
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[0]);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint1);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint2);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint3);
                    }
                    else if (subPluginType == SubPluginInputTypes.InnerShellOuterShellInsulation_TwoPoints)
                    {
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[0]);
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[1]);
                        oComponentInput.AddInputObject(oLiftingLoopComponentInput.oComponentInputParts[2]);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint1);
                        oComponentInput.AddOneInputPosition(oLiftingLoopComponentInput.oInputPoint2);
                    }
                }
                catch
                {

                }

                return oComponentInput;
            }
        }

        /// <summary>
        /// Plain holder. The three-argument and copy constructors store the references they are
        /// given; only the default constructor allocates new objects.
        /// </summary>
        private class LiftingLoopComponentInput
        {
            public List<ModelObject> oComponentInputParts;
            public Point oInputPoint1;
            public Point oInputPoint2;
            public Point oInputPoint3;

            public LiftingLoopComponentInput(LiftingLoopComponentInput LiftingLoopComponentInput_)
            {
                oComponentInputParts = LiftingLoopComponentInput_.oComponentInputParts;
                oInputPoint1 = LiftingLoopComponentInput_.oInputPoint1;
                oInputPoint2 = LiftingLoopComponentInput_.oInputPoint2;
                oInputPoint3 = LiftingLoopComponentInput_.oInputPoint3;
            }

            public LiftingLoopComponentInput()
            {
                oComponentInputParts = new List<ModelObject>();
                oInputPoint1 = new Point();
                oInputPoint2 = new Point();
                oInputPoint3 = new Point();
            }

            public LiftingLoopComponentInput(List<ModelObject> oComponentInputParts_, Point oInputPoint1_, Point oInputPoint2_, Point oInputPoint3_)
            {
                oComponentInputParts = oComponentInputParts_;
                oInputPoint1 = oInputPoint1_;
                oInputPoint2 = oInputPoint2_;
                oInputPoint3 = oInputPoint3_;
            }
        }

        /// <summary>
        /// Position among the single-point input items, counted by GetInputPointOfComponentInput.
        /// </summary>
        private enum eInputPointIndex : int
        {
            FIRST_INPUT_POINT,
            SECOND_INPUT_POINT,
            THIRD_INPUT_POINT
        }

        // INPUTS
        private int m_iCurrentLiftingInsertPluginID;
        /// <summary>
        /// m_oModel is created in Initialize, and its work plane handler is switched back and forth
        /// by almost every method. m_iCurrentLiftingInsertPluginID, set at the same time,
        /// identifies the parent plugin whose children are searched for existing sub-components.
        /// </summary>
        private Model m_oModel;
        private ModelObjectCreatorData m_oData;
        private Inputs m_oInputs;

        /// <summary>
        /// m_oCapacityCheck is initialized again for each diameter tried.
        /// m_oLiftingHoleSpecification maps a diameter index to rebar size, bend radius and stirrup
        /// dimensions.
        /// </summary>
        private LiftingHoleCapacityCheck m_oCapacityCheck;
        private LiftingHoleSpecification m_oLiftingHoleSpecification;
        /// <summary>
        /// Hole diameter chosen by the automatic search or copied from the settings; it is 0 until
        /// Initialize sets it. GetLiftingHoleIndexIfAutomatic, GetLiftingHoleDiameter and the
        /// stirrup layout read it.
        /// </summary>
        private double m_dLiftingHoleDiameter;

        public ModelObjectCreator()
        {

        }

        #region RUN_CAPACITY_CHECK
        /// <summary>
        /// Functions to run capacity check if lifting hole is used
        /// </summary>        
        private bool RunCapacityCheck()
        {
            // Returns false unless FillCapacityCheckData succeeds, the check accepts the data, and
            // the check passes for the weight. The weight is recomputed on every call, which means
            // once per diameter tried. In automatic mode the diameter index comes from
            // m_dLiftingHoleDiameter, so SetLiftingHoleDiameter must run before this.
            bool bResult = false;

            LiftingHoleCapacityCheckData oLiftingHoleCapacityCheckData = new LiftingHoleCapacityCheckData();

            double dCastUnitWeight = 0;
            // The weight goes straight to RunCapacityCheck as an argument and is not stored in the
            // check data.
            CalculateCastUnitWeight(ref dCastUnitWeight);

            if (FillCapacityCheckData(ref oLiftingHoleCapacityCheckData) && m_oCapacityCheck.Initialize(oLiftingHoleCapacityCheckData))
            {
                bResult = m_oCapacityCheck.RunCapacityCheck(dCastUnitWeight);
            }

            return bResult;
        }

        private bool CalculateCastUnitWeight(ref double dCastUnitWeight)
        {
            try
            {
                // Sums the main part's weight, then each secondary part and each sub-assembly's
                // main part through AddPartWeight. A sub-assembly contributes only its main part,
                // not its own secondaries or nested assemblies.
                dCastUnitWeight = 0.0;

                // get cast unit main parts weight
                m_oInputs.GetInputPartOrInputCastUnitMainPart().GetAssembly().GetMainPart().GetReportProperty(REPORT_VALUE_WEIGHT, ref dCastUnitWeight);

                // get cast unit children weights
                ModelObjectEnumerator oModelObjectEnumerator = m_oInputs.GetInputPartOrInputCastUnitMainPart().GetAssembly().GetChildren();

                // Secondaries are cast to Part. One that is not a Part reaches AddPartWeight as
                // null and adds nothing, because the exception there is swallowed.
                ArrayList aSecondaries = new ArrayList();
                aSecondaries = m_oInputs.GetInputPartOrInputCastUnitMainPart().GetAssembly().GetSecondaries();

                ArrayList aSubAssemblies = new ArrayList();
                aSubAssemblies = m_oInputs.GetInputPartOrInputCastUnitMainPart().GetAssembly().GetSubAssemblies();

                for (int i = 0; i < aSecondaries.Count; i++)
                {
                    ModelObject oTemporaryModelObject = aSecondaries[i] as ModelObject;
                    Part oTemporaryPart = oTemporaryModelObject as Part;

                    AddPartWeight(ref dCastUnitWeight, oTemporaryPart);
                }

                for (int i = 0; i < aSubAssemblies.Count; i++)
                {
                    ModelObject oTemporaryModelObject = aSubAssemblies[i] as ModelObject;

                    // If a sub-assembly's main part is not a Part, the cast yields null and that
                    // sub-assembly adds no weight.
                    AddPartWeight(ref dCastUnitWeight, ((oTemporaryModelObject as Assembly).GetMainPart() as Part));
                }
            }
            catch
            {
                // Only informs the user. The method still returns true, and whatever weight was
                // summed before the failure is what the capacity check receives.
                System.Windows.Forms.MessageBox.Show("Could not calculate element weight! Automatic lifting hole diameter calculation will fail!");
            }

            return true;
        }

        /// <summary>
        /// Adds the WEIGHT report value unless the part is steel with class 100 or 101. A report
        /// value that cannot be read leaves the 0.0 default, and an exception, for example from a
        /// null part, adds nothing.
        /// </summary>
        private void AddPartWeight(ref double dCastUnitWeight, Part oPart)
        {
            try
            {
                string sMaterialType = String.Empty;
                oPart.GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sMaterialType);

                string sClass = "";
                oPart.GetReportProperty(REPORT_VALUE_CLASS, ref sClass);

                if (sMaterialType == MATERIAL_TYPE_STEEL && (sClass == CLASS_100 || sClass == CLASS_101))
                {
                    // do not add to weight
                }
                else
                {
                    double dPartWeight = 0.0;
                    oPart.GetReportProperty(REPORT_VALUE_WEIGHT, ref dPartWeight);

                    dCastUnitWeight += dPartWeight;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fills the diameter index and the pipe and stud material choices as the integer values of
        /// their enums. Success is decided by the data object's own IsInitialized, not by whether
        /// an exception was caught here.
        /// </summary>
        private bool FillCapacityCheckData(ref LiftingHoleCapacityCheckData oLiftingHoleCapacityCheckData)
        {
            try
            {
                // GEOMETRY
                oLiftingHoleCapacityCheckData.oGeometry.LiftingHoleDiameter = GetLiftingHoleDiameterIndex();

                //  USER PICKS FROM CHECK LISTS
                oLiftingHoleCapacityCheckData.oMaterial.iLiftingHolePipeMaterial = (int)m_oData.oLiftingHoles.oAttributes.eLiftingHoleReinforcingPipeMaterial;
                oLiftingHoleCapacityCheckData.oMaterial.iLiftingPartMaterial = (int)m_oData.oLiftingHoles.oAttributes.eLiftingStudMaterial;
            }
            catch
            {

            }

            return oLiftingHoleCapacityCheckData.IsInitialized();
        }

        #endregion

        #region  RUN_CAPACITY_CHECK_FOR_LIFTING_HOLE

        // INIT
        public bool Initialize(ModelObjectCreatorData oData, Inputs oInputs, int iPluginID)
        {
            // Must be called before InsertModelObjects, because it creates the Model connection
            // and stores the settings and inputs. Only the lifting-hole vertical type runs the
            // capacity check: an automatic diameter searches the sizes, and a fixed diameter is
            // checked once and only warns. Returns false only when an exception escapes, never
            // because the check failed.
            bool bResult = true;
            try
            {
                // Kept so GetComponentsInsertedByLiftingInserts can select this parent plugin and
                // read the sub-components it already has.
                m_iCurrentLiftingInsertPluginID = iPluginID;

                m_oModel = new Model();

                m_oData = oData;
                m_oInputs = oInputs;

                // New check and specification objects on each Initialize, so nothing carries over
                // from an earlier call.
                m_oCapacityCheck = new LiftingHoleCapacityCheck();
                m_oLiftingHoleSpecification = new LiftingHoleSpecification();

                // Stays 0 for vertical lifting types other than the lifting hole, since only that
                // branch sets a diameter.
                m_dLiftingHoleDiameter = 0;

                if (m_oData.oLoops.eVerticalLiftingType == LoopData.eVerticalLiftingTypes.LIFTING_HOLE)
                {
                    if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.AUTOMATIC)
                    {
                        TryToSelectBigEnoughLiftingHole();
                    }
                    else
                    {
                        // no automatic search for lifting hole size
                        m_dLiftingHoleDiameter = m_oData.oLiftingHoles.oGeometry.dLiftingHoleDiameter;

                        // A failed check does not stop insertion; the fixed diameter is still used
                        // for the hole.
                        if (RunCapacityCheck() == false)
                        {
                            MessageBox.Show(NOT_ENOUGH_CAPACITY_FOR_LIFTING_HOLE);
                        }
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        // SEARCH FOR LIFTING HOLE
        private bool TryToSelectBigEnoughLiftingHole()
        {
            // Tries 70, 80, 100, 120 and 140 in turn and stops at the first that passes. For
            // example, if 70 and 80 fail and 100 passes, m_dLiftingHoleDiameter stays 100. If all
            // five fail, it falls back to 70, warns, and returns false.
            bool bSuccess = false;
            try
            {
                // try diameter 70
                SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_70);
                bSuccess = RunCapacityCheck();

                if (bSuccess == false)
                {
                    // try diameter 80
                    SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_80);
                    bSuccess = RunCapacityCheck();
                }

                if (bSuccess == false)
                {
                    // try diameter 100
                    SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_100);
                    bSuccess = RunCapacityCheck();
                }

                if (bSuccess == false)
                {
                    // try diameter 120
                    SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_120);
                    bSuccess = RunCapacityCheck();
                }

                if (bSuccess == false)
                {
                    // try diameter 140
                    SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_140);
                    bSuccess = RunCapacityCheck();
                }

                // show an error if hole is not big enough
                if (bSuccess == false)
                {
                    // set lifting hole diameter to 70, so the plugin is inserted without errors
                    SetLiftingHoleDiameter(LIFTING_HOLE_DIAMETER_70);
                    MessageBox.Show(NOT_ENOUGH_CAPACITY_FOR_LIFTING_HOLE);
                }
            }
            catch
            {

            }

            return bSuccess;
        }

        /// <summary>
        /// Stores the diameter in m_dLiftingHoleDiameter. Any value is kept as given, including one
        /// outside the five sizes, which GetLiftingHoleIndexIfAutomatic then maps to -1.
        /// </summary>
        private void SetLiftingHoleDiameter(double dLiftingHoleDiameter)
        {
            try
            {
                m_dLiftingHoleDiameter = dLiftingHoleDiameter;

                if (dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_70)
                {
                    m_dLiftingHoleDiameter = LIFTING_HOLE_DIAMETER_70;
                }
                else if (dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_80)
                {
                    m_dLiftingHoleDiameter = LIFTING_HOLE_DIAMETER_80;
                }
                else if (dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_100)
                {
                    m_dLiftingHoleDiameter = LIFTING_HOLE_DIAMETER_100;
                }
                else if (dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_120)
                {
                    m_dLiftingHoleDiameter = LIFTING_HOLE_DIAMETER_120;
                }
                else if (dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_140)
                {
                    m_dLiftingHoleDiameter = LIFTING_HOLE_DIAMETER_140;
                }              
            }
            catch
            {

            }
        }

        /// <summary>
        /// Index passed to the capacity check and the hole specification: 70 gives 2, 80 gives 3,
        /// 100 gives 4, 120 gives 5, 140 gives 6, and anything else gives -1. In automatic mode the
        /// index follows m_dLiftingHoleDiameter rather than the enum setting.
        /// </summary>
        private int GetLiftingHoleDiameterIndex()
        {
            int iLiftingHoleDiameterIndex = DEFAULT_INTEGER_VALUE;

            try
            {
                if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.AUTOMATIC)
                {
                    iLiftingHoleDiameterIndex =  GetLiftingHoleIndexIfAutomatic();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_70)
                {
                    iLiftingHoleDiameterIndex = 2;
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_80)
                {
                    iLiftingHoleDiameterIndex = 3;
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_100)
                {
                    iLiftingHoleDiameterIndex = 4;
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_120)
                {
                    iLiftingHoleDiameterIndex = 5;
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_140)
                {
                    iLiftingHoleDiameterIndex = 6;
                }
            }
            catch
            {

            }

            return iLiftingHoleDiameterIndex;
        }

        /// <summary>
        /// Exact comparison of doubles holds here because in automatic mode m_dLiftingHoleDiameter
        /// is only ever set from these same constants by SetLiftingHoleDiameter.
        /// </summary>
        private int GetLiftingHoleIndexIfAutomatic()
        {
            int iLiftingHoleIndex = DEFAULT_INTEGER_VALUE;

            try
            {
                if(m_dLiftingHoleDiameter ==  LIFTING_HOLE_DIAMETER_70)
                {
                    iLiftingHoleIndex = 2;
                }
                else if (m_dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_80)
                {
                    iLiftingHoleIndex = 3;
                }
                else if (m_dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_100)
                {
                    iLiftingHoleIndex = 4;
                }
                else if (m_dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_120)
                {
                    iLiftingHoleIndex = 5;
                }
                else if (m_dLiftingHoleDiameter == LIFTING_HOLE_DIAMETER_140)
                {
                    iLiftingHoleIndex = 6;
                }
            }
            catch
            {

            }

            return iLiftingHoleIndex;
        }

        #endregion

        #region INSERT_MODEL_OBJECTS
        
        public bool InsertModelObjects()
        {
            // Runs the insertion steps in a fixed order under the global plane and restores the
            // caller's plane at the end. The list of existing sub-components is built once and
            // shared by every step, so each role is found and modified instead of duplicated.
            // Wall-end loops are skipped when iWallLoopDimensionType is 0, and the anchor is made
            // only for the LIFTING_ANCHOR vertical type. Returns false only if a step lets an
            // exception out.
            bool bResult = true;

            TransformationPlane oCurrentWorkPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // insert global parts
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents = new List<tInfoOfComponentsInsertedWithLiftingInsert>();
                GetComponentsInsertedByLiftingInserts(lInsertedComponents);

                // insert cog
                // do this first, so horizontal slings/loops can access temporary cog
                if(m_oData.oCenterOfGravity.iMarkCenterOfGravity ==  Common.CommonFunctions.YesNoEnum.Yes)
                {
                    MarkCenterOfGravity();
                }

                // insert horisontal lifting parts
                CreateHorizontalLiftingTools(lInsertedComponents);

                // insert wall loops
                if (m_oData.oWallEndLoops.iWallLoopDimensionType != 0)
                {
                    CreateLiftingPartsInElementEnd(lInsertedComponents);
                }

                // create lifting anchor
                if (CheckIfLiftingAnchorShouldBeCreated() == true)
                {
                    CreateLiftingAnchor(lInsertedComponents);
                }
            }
            catch
            {
                bResult = false;
            }

            // Placed after the catch, so the caller's plane is restored whether or not a step
            // threw.
            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oCurrentWorkPlane);

            return bResult;
        }

        /// <summary>
        /// Puts the origin at the cast unit's center of gravity, so in the resulting plane X is the
        /// signed distance from it along the spread direction. Offset type 2 moves the origin onto
        /// the main part's center line, except for the two two-shell loop types, which keep the
        /// center of gravity. If anything throws, the caller's default CoordinateSystem is left as
        /// it was.
        /// </summary>
        private void CreateCoordinateSystemForInsertingHorizontalLiftingParts(ref CoordinateSystem oHorizontalLiftingPartInsertionCoordinateSystem)
        {
            try
            {
                Point oHorizontalLiftingPartCoordinateSystemOrigin = new Point();
                // The center of gravity is read in the current plane, which InsertModelObjects has
                // already set to the global one.
                m_oInputs.GetInputPartsCastUnitsCenterOfGravity(ref oHorizontalLiftingPartCoordinateSystemOrigin);


                if (m_oData.oLoops.iHorizontalLiftingLoopOffsetType == 2 && m_oData.oLoops.eHorizontalLiftingLoopComponenType != LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP && m_oData.oLoops.eHorizontalLiftingLoopComponenType != LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                {
                    // center line offset = 2
                    MovePointToPartCenterLine(ref oHorizontalLiftingPartCoordinateSystemOrigin, m_oInputs.GetInputPartsCastUnitMainPart());
                }

                Vector oHorizontalLiftingPartCoordinateSystemXAxis = new Vector();
                GetHorizontalLiftingPartCoordinateSystemXAxis(ref oHorizontalLiftingPartCoordinateSystemXAxis);

                Vector oHorizontalLiftingPartCoordinateSystemYAxis = new Vector();
                GetHorizontalLiftingPartCoordinateSystemYAxis(ref oHorizontalLiftingPartCoordinateSystemYAxis);

                // Local Z follows from these two axes as their cross product. It is the depth
                // direction that the transverse offsets and the slicing planes use later.
                oHorizontalLiftingPartInsertionCoordinateSystem = new CoordinateSystem(oHorizontalLiftingPartCoordinateSystemOrigin, oHorizontalLiftingPartCoordinateSystemXAxis, oHorizontalLiftingPartCoordinateSystemYAxis);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses the direction along which the two horizontal loops are spread. AUTOMATIC uses
        /// the top-in-form side for columns and the flatter part axis for beams and walls. FRONT,
        /// TOP, BACK and BELOW use part X, START_END uses part Y and FINISH_END its negative. An
        /// automatic input that is neither a column nor a beam or wall leaves the vector as it was
        /// passed in.
        /// </summary>
        private void GetHorizontalLiftingPartCoordinateSystemXAxis(ref Vector oHorizontalLiftingPartInsertionCoordinateSystemXAxis)
        {
            try
            {
                if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.AUTOMATIC)
                {
                    // automatic - check input type
                    if (InputPartOrIsColum() == true)
                    {
                        // input part = column
                        GetXAxisToGetLiftingInsertsInTopInFormSide(ref oHorizontalLiftingPartInsertionCoordinateSystemXAxis);
                    }
                    else if (InputPartIsBeamOrWall() == true)
                    {
                        // input part = beam or wall
                        GetXAxisFollowingGlobalXYPlane(ref oHorizontalLiftingPartInsertionCoordinateSystemXAxis);
                    }
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.TOP_IN_FORM)
                {
                    // top in form, get this uda from model
                    GetXAxisToGetLiftingInsertsInTopInFormSide(ref oHorizontalLiftingPartInsertionCoordinateSystemXAxis);
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.FRONT || m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.TOP || m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.BACK || m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.BELOW)
                {
                    // set by user
                    oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.START_END)
                {
                    oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.FINISH_END)
                {
                    oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ));
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses which part axis becomes the spread direction for beams and walls, working in
        /// global coordinates. Lines built from the part's X and Y axes are intersected with a
        /// horizontal plane through the part origin. When both lines hit it, the axis with the
        /// larger angle to global Z, the flatter one, is used. When only X hits, Y is used;
        /// otherwise X is used.
        /// </summary>
        private void GetXAxisFollowingGlobalXYPlane(ref Vector oHorizontalLiftingPartInsertionCoordinateSystemXAxis)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                Vector oPositiveGlobalXVector = new Vector(ONE_METER, 0, 0);
                Vector oPositiveGlobalZVector = new Vector(0, 0, ONE_METER);

                // The plane is spanned by global X and Y and passes through the input part's
                // origin, so it is horizontal at the part's height.
                GeometricPlane oGlobalXYGeometricPlane = new GeometricPlane(new Point(m_oInputs.GetInputPartOrInputCastUnitMainPart().GetCoordinateSystem().Origin), new Vector(ONE_METER, 0, 0), new Vector(0, ONE_METER, 0));

                // fetch x axis intersection with line
                Line oXAxisLine = new Line();
                Common.CommonFunctions.CreateLineOutOfVector(m_oInputs.GetInputPartOrInputCastUnitMainPart().GetCoordinateSystem().AxisX, ref oXAxisLine);

                Point oIntersectionPointWithXAxis = new Point();
                oIntersectionPointWithXAxis = Intersection.LineToPlane(oXAxisLine, oGlobalXYGeometricPlane);

                // fetch y axis intersection with line
                Line oYAxisLine = new Line();
                Common.CommonFunctions.CreateLineOutOfVector(m_oInputs.GetInputPartOrInputCastUnitMainPart().GetCoordinateSystem().AxisY, ref oYAxisLine);

                Point oIntersectionPointWithYAxis = new Point();
                oIntersectionPointWithYAxis = Intersection.LineToPlane(oYAxisLine, oGlobalXYGeometricPlane);

                // check intersections
                if (oIntersectionPointWithXAxis != null && oIntersectionPointWithYAxis != null)
                {
                    // both x and y intersect, fetch vector that is angle-wise closer to global x
                    if (m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.GetAngleBetween(oPositiveGlobalZVector) > m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY.GetAngleBetween(oPositiveGlobalZVector))
                    {
                        // between x and global z is bigger than between y and global z, set as loop direction
                        oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                    }
                    else
                    {
                        // between x and global z is smaller or equal than between y and global z, set as loop direction
                        oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                    }
                }
                else if (oIntersectionPointWithXAxis != null)
                {
                    // only x axis intersects, set y as loop direction
                    oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                }
                else
                {
                    // default: x axis
                    oHorizontalLiftingPartInsertionCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                }
            }
            catch
            {
            
            }

            // Outside the try, so the caller's plane comes back whether or not an axis was found.
            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);
        }

        /// <summary>
        /// Reads FixedMainView from the main part. FRONT, TOP, BACK and BOTTOM spread the loops
        /// along part X. START uses part Y and END its negative, so the loops run across the
        /// element instead of along it. A missing property falls back to part X with a message, and
        /// values outside 0 to 5 leave the vector unchanged.
        /// </summary>
        private void GetXAxisToGetLiftingInsertsInTopInFormSide(ref Vector oHorizontalLiftingPartCoordinateSystemXAxis)
        {
            try
            {
                // get top in form enum
                int iTopInFormEnum = -1;
                // The -1 set just above remains when no value is read, and the first branch below
                // treats that as not set.
                m_oInputs.GetInputPartsCastUnitMainPart().GetUserProperty(TOP_IN_FORM_UDA, ref iTopInFormEnum);

                // check enums
                if (iTopInFormEnum == -1)
                {
                    oHorizontalLiftingPartCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                    MessageBox.Show(TOP_IN_FORM_NOT_SET);
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.FRONT ||
                    iTopInFormEnum == (int)eTopInFormEnum.TOP || 
                    iTopInFormEnum == (int)eTopInFormEnum.BACK ||
                    iTopInFormEnum == (int)eTopInFormEnum.BOTTOM)
                {
                    oHorizontalLiftingPartCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                }
                else if(iTopInFormEnum == (int)eTopInFormEnum.START)
                {
                    // pysty
                    oHorizontalLiftingPartCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                }
                else if(iTopInFormEnum == (int)eTopInFormEnum.END)
                {
                    // pysty
                    oHorizontalLiftingPartCoordinateSystemXAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses the vector that becomes local Y of the insertion plane: the side where inserts
        /// go and toward which the probe lines run. FRONT uses the part's X×Y normal and BACK its
        /// negative, TOP uses part Y and BELOW its negative, START_END uses −X and FINISH_END +X.
        /// Each choice stays perpendicular to the X axis picked for the same position.
        /// </summary>
        private void GetHorizontalLiftingPartCoordinateSystemYAxis(ref Vector oHorizontalLiftingPartCoordinateSystemYAxis)
        {          
            try
            {
                if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.AUTOMATIC)
                {
                    // automatic - check input type
                    if (InputPartOrIsColum() == true)
                    {
                        // input part = column,
                        GetYAxisToInsertLiftingInsertsOnTopInFormSide(ref oHorizontalLiftingPartCoordinateSystemYAxis);
                    }
                    else if (InputPartIsBeamOrWall() == true)
                    {
                        // input part = beam or wall
                        GetYAxisOnTheGlobalZFace(ref oHorizontalLiftingPartCoordinateSystemYAxis);
                    }
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.TOP_IN_FORM)
                {
                    // top in form, get this uda from model
                    GetYAxisToInsertLiftingInsertsOnTopInFormSide(ref oHorizontalLiftingPartCoordinateSystemYAxis);
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.FRONT)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY));
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.TOP)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.BACK)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY) * ( -1 ));
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.BELOW)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ));
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.START_END)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX * ( -1 ));
                }
                else if (m_oData.oLoops.eLiftingPartPosition == LoopData.eLiftingPartPositionEnum.FINISH_END)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                }

            }
            catch
            {

            }
        }
        
        /// <summary>
        /// A column is a Beam whose local X points up to within 0.01 degrees of global +Z. A beam
        /// whose X points straight down is at about 180 degrees and does not count. The test runs
        /// in the global plane, and the caller's plane is restored afterwards.
        /// </summary>
        private bool InputPartOrIsColum()
        {
            bool bIsColum = false;

            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // check if input part = beam
                if (m_oInputs.GetInputPartsCastUnitMainPart().GetType() == typeof(Beam))
                {                    
                    m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                    Vector oPartAxisX = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                    Vector oPositiveGlobalZVector = new Vector(0, 0, ONE_METER);

                    // GetAngleBetween returns radians, so the degree epsilon is converted before
                    // the comparison.
                    if (oPositiveGlobalZVector.GetAngleBetween(oPartAxisX) - Common.CommonFunctions.Convert2Radians(ANGLE_EPSILON) <= 0)
                    {
                        // part x axis is parallel to global z within epsilon, is column
                        bIsColum = true;
                    }
                }
            }
            catch
            {
            
            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);

            return bIsColum;
        }

        /// <summary>
        /// A beam or wall is a part that is not a column and is either a Beam or a ContourPlate.
        /// The first type test reads GetInputPartsCastUnitMainPart and the second reads
        /// GetInputPartOrInputCastUnitMainPart.
        /// </summary>
        private bool InputPartIsBeamOrWall()
        {
            bool bIsBeamOrWall = false;

            try
            {
                // check if input part = beam or contour plate
                if (InputPartOrIsColum() == false && (m_oInputs.GetInputPartsCastUnitMainPart().GetType() == typeof(Beam) || m_oInputs.GetInputPartOrInputCastUnitMainPart().GetType() == typeof(ContourPlate)) )
                {
                    m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                    Vector oPartAxisX = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                    Vector oPartAxisY = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                    Vector oPositiveGlobalZVector = new Vector(0, 0, ONE_METER);

                    if ((oPositiveGlobalZVector.GetAngleBetween(oPartAxisX)) + ANGLE_EPSILON > 0 ||
                        oPositiveGlobalZVector.GetAngleBetween(oPartAxisX) < Common.CommonFunctions.Convert2Radians(DEGREES_45) ||
                        ((oPositiveGlobalZVector.GetAngleBetween(oPartAxisY)) + ANGLE_EPSILON > 0 ||
                        oPositiveGlobalZVector.GetAngleBetween(oPartAxisY) < Common.CommonFunctions.Convert2Radians(DEGREES_45)) && InputPartOrIsColum() == false)
                    {                        
                        bIsBeamOrWall = true;
                    }
                }
            }
            catch
            {
            
            }

            return bIsBeamOrWall;
        }

        /// <summary>
        /// Same top-in-form mapping as the X-axis method, but for local Y. FRONT takes the part's
        /// X×Y normal and BACK its negative, TOP takes part Y and BOTTOM its negative, START takes
        /// −X and END +X. A missing property falls back to part Y, so the not-set message can
        /// appear twice in one run, once from each axis method.
        /// </summary>
        private void GetYAxisToInsertLiftingInsertsOnTopInFormSide(ref Vector oHorizontalLiftingPartCoordinateSystemYAxis)
        {
            try
            {
                // get top in form enum
                int iTopInFormEnum = -1;
                m_oInputs.GetInputPartsCastUnitMainPart().GetUserProperty(TOP_IN_FORM_UDA, ref iTopInFormEnum);

                // check enums
                if (iTopInFormEnum == -1)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                    MessageBox.Show(TOP_IN_FORM_NOT_SET);
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.FRONT)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY));
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.TOP)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.BACK)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY) * ( -1 ));
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.BOTTOM)
                {
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ));
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.START)
                {
                    // pysty
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX*(-1));
                }
                else if (iTopInFormEnum == (int)eTopInFormEnum.END)
                {
                    // pysty
                    oHorizontalLiftingPartCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                }
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Chooses, among the six signed part axes ±X, ±Y and ±(X×Y), the one closest in angle to
        /// global +Z, so inserts go on the face pointing up. The comparisons are strict, so on a
        /// tie the earlier candidate in the order +X, −X, +Y, −Y, +Z, −Z wins. For example, a slab
        /// whose X×Y normal points down gets −Z.
        /// </summary>
        private void GetYAxisOnTheGlobalZFace(ref Vector oHorizontalLiftingPartCoordinateSystemYAxis)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                Vector oPositiveGlobalZVector = new Vector(0, 0, ONE_METER);

                Vector oPositiveLocalX = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);
                Vector oNegativeLocalX = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX * ( -1 ));

                Vector oPositiveLocalY = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
                Vector oNegativeLocalY = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ));

                Vector oPositiveLocalZ = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY));
                Vector oNegativeLocalZ = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX.Cross(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY)*(-1));

                oHorizontalLiftingPartCoordinateSystemYAxis = oPositiveLocalX;

                if (oPositiveGlobalZVector.GetAngleBetween(oNegativeLocalX) < oPositiveGlobalZVector.GetAngleBetween(oHorizontalLiftingPartCoordinateSystemYAxis))
                    oHorizontalLiftingPartCoordinateSystemYAxis = oNegativeLocalX;

                if (oPositiveGlobalZVector.GetAngleBetween(oPositiveLocalY) < oPositiveGlobalZVector.GetAngleBetween(oHorizontalLiftingPartCoordinateSystemYAxis))
                    oHorizontalLiftingPartCoordinateSystemYAxis = oPositiveLocalY;

                if (oPositiveGlobalZVector.GetAngleBetween(oNegativeLocalY) < oPositiveGlobalZVector.GetAngleBetween(oHorizontalLiftingPartCoordinateSystemYAxis))
                    oHorizontalLiftingPartCoordinateSystemYAxis = oNegativeLocalY;

                if (oPositiveGlobalZVector.GetAngleBetween(oPositiveLocalZ) < oPositiveGlobalZVector.GetAngleBetween(oHorizontalLiftingPartCoordinateSystemYAxis))
                    oHorizontalLiftingPartCoordinateSystemYAxis = oPositiveLocalZ;

                if (oPositiveGlobalZVector.GetAngleBetween(oNegativeLocalZ) < oPositiveGlobalZVector.GetAngleBetween(oHorizontalLiftingPartCoordinateSystemYAxis))
                    oHorizontalLiftingPartCoordinateSystemYAxis = oNegativeLocalZ;
            }
            catch
            {
            
            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);            
        }

        /// <summary>
        /// Sets the insertion plane first, because the smart defaults, the probe lines and the
        /// weight split all read coordinates in it. The left and right parts are then computed in
        /// turn with the shared list. Plugin-type loops are inserted at the end, after the percent
        /// attribute is set, while custom components are already inserted inside
        /// CalculateLiftingInsert. Returns false only when an exception escapes.
        /// </summary>
        private bool CreateHorizontalLiftingTools(List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            bool bResult = true;

            try
            {
                // crete coordinate system for inserting horisontal parts
                CoordinateSystem oHorizontalLiftingPartInsertionCoordinateSystem = new CoordinateSystem();
                CreateCoordinateSystemForInsertingHorizontalLiftingParts(ref oHorizontalLiftingPartInsertionCoordinateSystem);
                TransformationPlane oHorizontalLiftingPartInsertionTransformationPlane = new TransformationPlane(oHorizontalLiftingPartInsertionCoordinateSystem);
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oHorizontalLiftingPartInsertionTransformationPlane);

                // calculate sum smart default values
                CalculateSmartDefaultValuesForPositioningHorizontalLiftingLoops();


                // left loop
                bool bLeftLiftingPart = true;
                ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts = eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP;
                Component oLiftingLoopComponent1 = new Component();
                CalculateLiftingInsert(ref oLiftingLoopComponent1, bLeftLiftingPart, eLiftingPartCreatedByLiftingInserts, lInsertedComponents);

                // right loop
                bLeftLiftingPart = false;
                ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts2 = eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP;
                Component oLiftingLoopComponent2 = new Component();
                CalculateLiftingInsert(ref oLiftingLoopComponent2, bLeftLiftingPart, eLiftingPartCreatedByLiftingInserts2, lInsertedComponents);

                // Decided from the left part's role alone; both sides always use the same
                // component type.
                if (CheckIfSelectedLiftingComponentHasPercentOfElementWeightAttribute(eLiftingPartCreatedByLiftingInserts))
                {
                    CalculateAndSetLiftingLoopPercentOfElementWeight(ref oLiftingLoopComponent1, eLiftingPartCreatedByLiftingInserts, ref oLiftingLoopComponent2, eLiftingPartCreatedByLiftingInserts2);
                }

                // Custom components were already inserted and added to the cast unit in
                // InsertHorizontalLiftingLoopAsCustomComponent, so only plugins are inserted here.
                if (!CheckIfLoopIsCustomComponent(eLiftingPartCreatedByLiftingInserts))
                {
                    oLiftingLoopComponent1.Insert();
                    oLiftingLoopComponent2.Insert();
                }
            }
            catch
            {
                bResult = false;
            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);

            return bResult;
        }

        /// <summary>
        /// True when the component name for that role equals one of the seven built-in names. For a
        /// custom component the answer depends on the name the user entered.
        /// </summary>
        private bool CheckIfSelectedLiftingComponentHasPercentOfElementWeightAttribute(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts_1)
        {
            return GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == LIFTING_LOOP_STRAND_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == PINTOS_SC_LOOP_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == PEIKKO_PNLF_LOOP_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == ANSTAR_AN_LIFTING_ANCHOR_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == PINTOS_PB_LOOP_COMPONENT_NAME || GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts_1) == PINTOS_SA_LOOP_COMPONENT_NAME;
        }

        /// <summary>
        /// Computes the cast unit length in the current insertion plane as |start X| + |end X| and
        /// fills any loop distance still set to the marker. For example, start −4000 and end 6000
        /// give 10000, so 3000 from the center of gravity and 2000 from each end. Must run after
        /// the insertion plane is set.
        /// </summary>
        private void CalculateSmartDefaultValuesForPositioningHorizontalLiftingLoops()
        {
            try
            {
                // calculate dimensions
                double dCastUnitStartPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP);

                double dCastUnitEndPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitEndXCoordinateInCurrentCoordinateSystem(ref dCastUnitEndPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP);

                double dCastUnitLenght = Math.Abs(dCastUnitStartPointXValueInCurrentCoordinateSystem) + Math.Abs(dCastUnitEndPointXValueInCurrentCoordinateSystem);

                // distance from center of gravity default
                if (m_oData.oLoops.dLoopDistanceFromCenterOfGravity == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oLoops.dLoopDistanceFromCenterOfGravity = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_CENTER_FACTOR;
                }

                // distance from end default
                if (m_oData.oLoops.dLoopDistanceFromEndOfElement == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oLoops.dLoopDistanceFromEndOfElement = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_END_FACTOR;
                }

                // distance from start default
                if (m_oData.oLoops.dLoopDistanceFromStartOfElement == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oLoops.dLoopDistanceFromStartOfElement = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_END_FACTOR;
                }
            }
			catch
			{
            
			}
        }

        /// <summary>
        /// Wall-end counterpart. The roles passed here only make the slicing plane use the wall-end
        /// transverse offset, and the results are written into oWallEndLoops.
        /// </summary>
        private void CalculateSmartDefaultValuesForPositioningVerticalLiftingLoops()
        {
            try
            {
                // calculate dimensions
                double dCastUnitStartPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER);

                double dCastUnitEndPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitEndXCoordinateInCurrentCoordinateSystem(ref dCastUnitEndPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER);

                double dCastUnitLenght = Math.Abs(dCastUnitStartPointXValueInCurrentCoordinateSystem) + Math.Abs(dCastUnitEndPointXValueInCurrentCoordinateSystem);

                // distance from center of gravity default
                if (m_oData.oWallEndLoops.dWallLoopDistanceFromCenterOfGravity == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oWallEndLoops.dWallLoopDistanceFromCenterOfGravity = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_CENTER_FACTOR;
                }

                // distance from element start default
                if (m_oData.oWallEndLoops.dWallLoopDistanceFromStartOfElement == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oWallEndLoops.dWallLoopDistanceFromStartOfElement = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_END_FACTOR;
                }

                // distance from element element end default
                if (m_oData.oWallEndLoops.dWallLoopDistanceFromEndOfElement == ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME)
                {
                    m_oData.oWallEndLoops.dWallLoopDistanceFromEndOfElement = dCastUnitLenght * DEFAULT_LOOP_DISTANCE_FROM_END_FACTOR;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Splits the element weight by the lever rule about the center of gravity, which is the
        /// origin of the plane. For example, first input points at X = −2000 and X = 3000 give
        /// 3000/5000 × 100 = 60 for loop 1 and 40 for loop 2, so the nearer loop carries more.
        /// Loops on the same side only trigger a warning and the values are still written. If both
        /// X are 0, 0/0 gives NaN.
        /// </summary>
        private void CalculateAndSetLiftingLoopPercentOfElementWeight(ref Component oLiftingLoopComponent1, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts1, ref Component oLiftingLoopComponent2, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts2)
        {
            try
            {
                Point oFirstInputPointOfComponent1 = new Point();
                GetInputPointOfComponentInput(ref oFirstInputPointOfComponent1, oLiftingLoopComponent1.GetComponentInput(), eInputPointIndex.FIRST_INPUT_POINT);

                Point oFirstInputPointOfComponent2 = new Point();
                GetInputPointOfComponentInput(ref oFirstInputPointOfComponent2, oLiftingLoopComponent2.GetComponentInput(), eInputPointIndex.FIRST_INPUT_POINT);

                if (BothLoopsAreOntheSameSideOfTheElementComparedToCenterOfGravity(oFirstInputPointOfComponent1, oFirstInputPointOfComponent2))
                {
                    MessageBox.Show(BOTH_LOOPS_ON_THE_SAME_HALF_OF_THE_ELEMENT_CALCULATIONS_WRONG);
                }

                // loop 1 weight percent is the ( it's distance from element center of gravity lenghtwise / all loop distances from element center of gravity lenghtwise)
                double dorLoop1WeightPercentFromElementOfElementWeight = -1;

                dorLoop1WeightPercentFromElementOfElementWeight = (Math.Abs(oFirstInputPointOfComponent2.X) / (Math.Abs(oFirstInputPointOfComponent1.X) + Math.Abs(oFirstInputPointOfComponent2.X))) * LIFTING_HOLE_DIAMETER_100;

                // loop 2 is the other loop weight percent of element weight
                double dorLoop2WeightPercentFromElementOfElementWeight = -1;

                dorLoop2WeightPercentFromElementOfElementWeight = (Math.Abs(oFirstInputPointOfComponent1.X) / (Math.Abs(oFirstInputPointOfComponent2.X) + Math.Abs(oFirstInputPointOfComponent1.X))) * LIFTING_HOLE_DIAMETER_100;

                // A nonzero wall-end type replaces the lever split with equal halves scaled by the
                // rotate factor; for example, a factor of 1.2 gives 60 on each loop.
                if (m_oData.oWallEndLoops.iWallLoopDimensionType != 0)
                {
                    dorLoop1WeightPercentFromElementOfElementWeight = PERCENT_50 * m_oData.oWallEndLoops.dRotateWeightFactor;
                    dorLoop2WeightPercentFromElementOfElementWeight = PERCENT_50 * m_oData.oWallEndLoops.dRotateWeightFactor;
                }

                // round value to 2 decimals
                dorLoop1WeightPercentFromElementOfElementWeight = Math.Round(dorLoop1WeightPercentFromElementOfElementWeight, 2);
                dorLoop2WeightPercentFromElementOfElementWeight = Math.Round(dorLoop2WeightPercentFromElementOfElementWeight, 2);

                oLiftingLoopComponent1.SetAttribute(LIFTING_LOOP_ROUND_BAR_CAPACITY_CHECK_VALUE_PERCENT_OF_ELEMENT_WEIGHT, dorLoop1WeightPercentFromElementOfElementWeight);
                oLiftingLoopComponent2.SetAttribute(LIFTING_LOOP_ROUND_BAR_CAPACITY_CHECK_VALUE_PERCENT_OF_ELEMENT_WEIGHT, dorLoop2WeightPercentFromElementOfElementWeight);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Comparisons are strict, so a point exactly at X = 0 never counts as being on either
        /// side.
        /// </summary>
        private bool BothLoopsAreOntheSameSideOfTheElementComparedToCenterOfGravity(Point oFirstInputPointOfComponent1, Point oFirstInputPointOfComponent2)
        {
            bool bBothLoopsAreOntTheSameSideOfTheElement = false;

            try
            {
                if ((oFirstInputPointOfComponent1.X < 0 && oFirstInputPointOfComponent2.X < 0) || (oFirstInputPointOfComponent1.X > 0 && oFirstInputPointOfComponent2.X > 0))
                {
                    bBothLoopsAreOntTheSameSideOfTheElement = true;
                }
            }
            catch
            {

            }

            return bBothLoopsAreOntTheSameSideOfTheElement;
        }

        /// <summary>
        /// Builds one lifting part. It names the component, computes its inputs in the active
        /// dimensioning mode, makes the lifting hole when that applies, then creates or updates the
        /// sub-component. The component is passed by ref because it is replaced with a new object
        /// here, and the caller reads and inserts it afterwards.
        /// </summary>
        private bool CalculateLiftingInsert(ref Component oLiftingComponent, bool bLeftLiftingPart, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            bool bResult = true;

            try
            {
                // create new component
                oLiftingComponent = new Component();
                // The name set here later decides which lifting-angle attribute, if any,
                // SetLiftingAngleZeroIfElementIsRotatedDuringLifting writes.
                SetLiftingComponentTypeAndName(oLiftingComponent, eLiftingPartCreatedByLiftingInserts);

                ComponentInput oLiftingComponentInput = new ComponentInput();
                ComponentInputStorage oComponentInputForLiftingPart = new ComponentInputStorage();

                // Fills oComponentInputForLiftingPart, replacing it through ref. When this returns
                // false, no hole is made and no component is created or modified for this side.
                if (CalculateLiftingPartInputPositionsAndGetComponentInputPart(eLiftingPartCreatedByLiftingInserts, ref oLiftingComponent, ref oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart))
                {
                    // create lifting hole if needed
                    if (CheckIfLiftingHoleShouldBeCreated(bLeftLiftingPart, eLiftingPartCreatedByLiftingInserts, oLiftingComponentInput, oComponentInputForLiftingPart))
                    {
                        CreateLiftingHole(oLiftingComponentInput, oComponentInputForLiftingPart);
                    }

                    CreateNewOrModifyOldLiftingLoopComponent(eLiftingPartCreatedByLiftingInserts, lInsertedComponents, oLiftingComponent, oComponentInputForLiftingPart);
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Only the right-hand horizontal part triggers the hole, and only when the vertical
        /// lifting type is LIFTING_HOLE, so a run makes at most one hole.
        /// </summary>
        private bool CheckIfLiftingHoleShouldBeCreated(bool bLeftLiftingPart, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ComponentInput oLiftingComponentInputs, ComponentInputStorage oComponentInputForLiftingPart)
        {
            bool bCreateLiftingHole = false;
            try
            {
                if (bLeftLiftingPart == false && ( eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP ) && m_oData.oLoops.eVerticalLiftingType == LoopData.eVerticalLiftingTypes.LIFTING_HOLE)
                {
                    bCreateLiftingHole = true;
                }
            }
            catch
            {

            }

            return bCreateLiftingHole;
        }


        /// <summary>
        /// The new-component branch loads the standard file, writes the role tag, offsets the
        /// points, and then sets the plugin input or inserts a custom component. The
        /// existing-component branch reselects it by ID, applies the same offsets, and rewrites its
        /// attributes and label. For plugins, Insert is left to the caller in both branches.
        /// </summary>
        private void CreateNewOrModifyOldLiftingLoopComponent(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents, Component oLiftingComponent, ComponentInputStorage oComponentInputForLiftingPart)
        {
            try
            {
                if (CheckIfComponentShouldReBeCreated(eLiftingPartCreatedByLiftingInserts, GetLiftingComponentName(eLiftingPartCreatedByLiftingInserts), lInsertedComponents))
                {
                    // load attributes from file
                    LoadAttributeFile(oLiftingComponent, eLiftingPartCreatedByLiftingInserts);

                    // set parameter for identifying components when they need to be modified again
                    oLiftingComponent.SetAttribute(COMPONENT_CREATED_BY_LIFTING_INSERTS_IDENTIFY_ATTRIBUTE, eLiftingPartCreatedByLiftingInserts.ToString());

                    // The offsets change the points stored in oComponentInputForLiftingPart, so
                    // they must run before the inputs are built from that storage.
                    OffsetHorizontalLiftingLoop(eLiftingPartCreatedByLiftingInserts, oComponentInputForLiftingPart);

                    if (CheckIfLoopIsCustomComponent(eLiftingPartCreatedByLiftingInserts))
                    {
                        InsertHorizontalLiftingLoopAsCustomComponent(eLiftingPartCreatedByLiftingInserts, oLiftingComponent, oComponentInputForLiftingPart, CREATE_NEW_COMPONENT);
                    }
                    else
                    {
                        // The layout comes from GetSubPluginType, the same choice that decided how
                        // the points were computed, so parts and points line up.
                        oLiftingComponent.SetComponentInput(oComponentInputForLiftingPart.GetPluginLiftingLoopInputs(GetSubPluginType(eLiftingPartCreatedByLiftingInserts)));

                        // set components lifting angle to zero manually
                        SetLiftingAngleZeroIfElementIsRotatedDuringLifting(oLiftingComponent);
                    }
                }
                else
                {
                    // Reuse keeps the existing component's model identity. If several list entries
                    // share this role, the last one's ID is used.
                    oLiftingComponent.Identifier.ID = GetIDBasedOnComponentName(eLiftingPartCreatedByLiftingInserts, lInsertedComponents);
                    oLiftingComponent.Select();

                    OffsetHorizontalLiftingLoop(eLiftingPartCreatedByLiftingInserts, oComponentInputForLiftingPart);

                    if (CheckIfLoopIsCustomComponent(eLiftingPartCreatedByLiftingInserts))
                    {
                        InsertHorizontalLiftingLoopAsCustomComponent(eLiftingPartCreatedByLiftingInserts, oLiftingComponent, oComponentInputForLiftingPart, MODIFY_EXISTING_COMPONENT);
                    }
                    else
                    {
                        oLiftingComponent.SetComponentInput(oComponentInputForLiftingPart.GetPluginLiftingLoopInputs(GetSubPluginType(eLiftingPartCreatedByLiftingInserts)));

                        // set attributes based on attribute values
                        ReSetAllLoopAttributes(ref oLiftingComponent);

                        // set components lifting angle to zero manually
                        SetLiftingAngleZeroIfElementIsRotatedDuringLifting(oLiftingComponent);

                        // set label back to the lifting part type
                        oLiftingComponent.SetLabel(eLiftingPartCreatedByLiftingInserts.ToString());
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Creates the component when the role with this component name is not in the list. When it
        /// is found, it is created again only if the family's creation type asks to re-create from
        /// the attribute file; otherwise the existing one is modified.
        /// </summary>
        private bool CheckIfComponentShouldReBeCreated(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, string sNestedComponentName, List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            bool bComponentShouldBeReCreated = false;
            try
            {
                if (CheckIfComponentIsFoundFromList(eLiftingPartCreatedByLiftingInserts, sNestedComponentName, lInsertedComponents))
                {
                    if (IfUserWantsToReCreateSubComponent(eLiftingPartCreatedByLiftingInserts))
                    {
                        bComponentShouldBeReCreated = true;
                    }
                }
                else
                {
                    bComponentShouldBeReCreated = true;
                }
            }
            catch
            {

            }

            return bComponentShouldBeReCreated;
        }

        /// <summary>
        /// Each family has its own creation-type setting: horizontal loops, the anchor, and
        /// wall-end loops. Any other combination returns false, meaning modify.
        /// </summary>
        private bool IfUserWantsToReCreateSubComponent(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            bool bIfUserWantsToReCreateSubComponent = false;
            try
            {
                if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && m_oData.oLoops.eLiftingLoopCreationType == eLiftingInsertCreationTypes.RE_CREATE_READING_ATTRIBUTES_FROM_ATTRIBUTE_FILE)
                {
                    bIfUserWantsToReCreateSubComponent = true;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LIFTING_ANCHOR && m_oData.oLiftingAnchor.sLiftingAnchorCreationType == eLiftingInsertCreationTypes.RE_CREATE_READING_ATTRIBUTES_FROM_ATTRIBUTE_FILE)
                {
                    bIfUserWantsToReCreateSubComponent = true;
                }
                else if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER) && m_oData.oWallEndLoops.eWallEndLiftingLoopCreationType == eLiftingInsertCreationTypes.RE_CREATE_READING_ATTRIBUTES_FROM_ATTRIBUTE_FILE)
                {
                    bIfUserWantsToReCreateSubComponent = true;
                }
            }
            catch
            {

            }

            return bIfUserWantsToReCreateSubComponent;
        }

        // when element is rotated during lifting, lifting angle of the supported components is set to zero manually
        private void SetLiftingAngleZeroIfElementIsRotatedDuringLifting(Component oLiftingComponent)
        {
            // Rotation during lifting is inferred from iWallLoopDimensionType being nonzero.
            // Components with other names, custom components included, keep their angle.
            try
            {
                if (m_oData.oWallEndLoops.iWallLoopDimensionType != 0)
                {
                    // element will be rotated, set angle to zero
                    if (oLiftingComponent.Name == LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME)
                    {
                        oLiftingComponent.SetAttribute(ROUND_BAR_PLUGIN_LIFTING_ANGLE_ATTRIBUTE, LIFTING_ANGLE_ZERO);
                    }
                    else if (oLiftingComponent.Name == PINTOS_PB_LOOP_COMPONENT_NAME)
                    {                        
                        oLiftingComponent.SetAttribute(PINTOS_PB_LOOP_PLUGIN_LIFTING_ANGLE_ATTRIBUTE, LIFTING_ANGLE_ZERO_OPTION);
                    }
                    else if (oLiftingComponent.Name == PINTOS_SA_LOOP_COMPONENT_NAME)
                    {
                        oLiftingComponent.SetAttribute(PINTOS_SA_LOOP_PLUGIN_LIFTING_ANGLE_ATTRIBUTE, LIFTING_ANGLE_ZERO);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The anchor role is not handled here; it loads its own file in
        /// InsertLiftingAnchorInLifitingAnchorInsertionCoordinateSystem.
        /// </summary>
        private void LoadAttributeFile(Component oLiftingComponent, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    oLiftingComponent.LoadAttributesFromFile(m_oData.oLoops.sHorizontalLiftingLoopStandardFile);
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER)
                {
                    oLiftingComponent.LoadAttributesFromFile(m_oData.oWallEndLoops.WallEndLiftingLoopStandardFile);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// True only for the CUSTOM_COMPONENT type of the matching family; the anchor role always
        /// gives false.
        /// </summary>
        private bool CheckIfLoopIsCustomComponent(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            bool bCreateAs_CustomComponent = false;
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        bCreateAs_CustomComponent = true;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        bCreateAs_CustomComponent = true;
                    }
                }
            }
            catch
            {

            }

            return bCreateAs_CustomComponent;
        }

        /// <summary>
        /// Custom components are inserted in a plane turned about X, so that the current Y, the
        /// insert side, becomes the new Z: axes (1000,0,0) and (0,0,−1000) give Z along (0,1,0).
        /// The stored points are converted into that plane first. The component is inserted right
        /// away and added to the cast unit, and the original plane is restored at the end.
        /// </summary>
        private void InsertHorizontalLiftingLoopAsCustomComponent(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, Component oLiftingLoopComponent, ComponentInputStorage oComponentInputForLiftingLoop, bool bModifyExistingComponent)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                CoordinateSystem oHorizontalLoopCustomComponentInsertionCSys = new CoordinateSystem();
                CalculateCoordinateSystemToInsertHorizontalLoopsAsCustomComponents(ref oHorizontalLoopCustomComponentInsertionCSys);
                // Uses oOriginalPlane as the source, so it must run while the points are still in
                // insertion-plane coordinates and before the work plane is switched below.
                ConvertComponentInputPointsFromToCoordinateSystem(oComponentInputForLiftingLoop, oOriginalPlane, oHorizontalLoopCustomComponentInsertionCSys);

                // apply cs
                TransformationPlane oHorizontalLoopCustomComponentInsertionTP = new TransformationPlane(oHorizontalLoopCustomComponentInsertionCSys);
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oHorizontalLoopCustomComponentInsertionTP);

                // set
                if (bModifyExistingComponent)
                {
                    // An existing custom component has the attributes it already holds written
                    // back; a new one reads the family's standard file instead.
                    ReSetAllLoopAttributes(ref oLiftingLoopComponent);
                }
                else
                {
                    // load attributes from file
                    String sStandardFile = String.Empty;
                    GetCustomComponentStandardFile(ref sStandardFile, eLiftingPartCreatedByLiftingInserts);
                    oLiftingLoopComponent.LoadAttributesFromFile(sStandardFile);
                }               

                // set component input, e.g. endpoints of vector
                oLiftingLoopComponent.SetComponentInput(oComponentInputForLiftingLoop.GetCustomComponentLiftingLoopInputs());                

                // insert
                oLiftingLoopComponent.Insert();

                // add to the cast unit
                AddHorizontalCustomComponentLiftingPartToCastUnit(oLiftingLoopComponent, eLiftingPartCreatedByLiftingInserts);
            }
            catch { }

            // apply original ws
            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);
        }

        /// <summary>
        /// Gives an empty string for the anchor role, which loads its own file elsewhere.
        /// </summary>
        private void GetCustomComponentStandardFile(ref string sStandardFile, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    sStandardFile = m_oData.oLoops.sHorizontalLiftingLoopStandardFile;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    sStandardFile = m_oData.oWallEndLoops.WallEndLiftingLoopStandardFile;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Converts the three stored points in place, from the given work plane to the plane built
        /// from the coordinate system. It always sets the work plane back to oOriginalWorkPlane
        /// afterwards.
        /// </summary>
        private void ConvertComponentInputPointsFromToCoordinateSystem(ComponentInputStorage oComponentInputForLiftingLoop, TransformationPlane oOriginalWorkPlane, CoordinateSystem oHorizontalLoopCustomComponentInsertionCSys)
        {
            try
            {
                TransformationPlane oHorizontalLoopCustomComponentInsertionTP = new TransformationPlane();
                Common.CommonFunctions.GetTransformationPlaneFromCoordinateSystem(ref oHorizontalLoopCustomComponentInsertionTP, m_oModel, oHorizontalLoopCustomComponentInsertionCSys);

                Common.CommonFunctions.ConvertFromTo(ref oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint1, m_oModel, oOriginalWorkPlane, oHorizontalLoopCustomComponentInsertionTP);
                Common.CommonFunctions.ConvertFromTo(ref oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint2, m_oModel, oOriginalWorkPlane, oHorizontalLoopCustomComponentInsertionTP);
                Common.CommonFunctions.ConvertFromTo(ref oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint3, m_oModel, oOriginalWorkPlane, oHorizontalLoopCustomComponentInsertionTP);
            }
            catch
            {

            }

            // reset plane
            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalWorkPlane);
        }        

        /// <summary>
        /// A fixed frame relative to the current plane: the origin and X stay, and Y runs along the
        /// current −Z. See InsertHorizontalLiftingLoopAsCustomComponent for the Z this produces.
        /// </summary>
        private void CalculateCoordinateSystemToInsertHorizontalLoopsAsCustomComponents(ref CoordinateSystem oHorizontalLoopCustomComponentInsertionCSys)
        {
            try
            {
                oHorizontalLoopCustomComponentInsertionCSys = new CoordinateSystem(new Point(0, 0, 0), new Vector(ONE_METER, 0, 0), new Vector(0, 0, -1 * ONE_METER));
            }
            catch
            { 
            
            }
        }
        
        /// <summary>
        /// Uses the same type-to-name mapping as SetLiftingComponentTypeAndName. Custom components
        /// return the user-entered name; the anchor role and unmatched types return an empty
        /// string.
        /// </summary>
        private string GetLiftingComponentName(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            string sLiftingComponentName = String.Empty;
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP )
                {
                    if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.LIFTING_LOOP_ROUND_BAR)
                    {
                        sLiftingComponentName = LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.LIFTING_LOOP_STRAND)
                    {
                        sLiftingComponentName = LIFTING_LOOP_STRAND_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                    {
                        sLiftingComponentName = PINTOS_SC_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP)
                    {
                        sLiftingComponentName = PEIKKO_PNLF_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.ANSTAR_AN_LIFTING_ANCHOR)
                    {
                        sLiftingComponentName = ANSTAR_AN_LIFTING_ANCHOR_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        sLiftingComponentName = m_oData.oLoops.sHorizontalLiftingLoopCustomComponentName;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_PB_LOOP)
                    {
                        sLiftingComponentName = PINTOS_PB_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SA_LOOP)
                    {
                        sLiftingComponentName = PINTOS_SA_LOOP_COMPONENT_NAME;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.LIFTING_LOOP_ROUND_BAR)
                    {
                        sLiftingComponentName = LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.LIFTING_LOOP_STRAND)
                    {
                        sLiftingComponentName = LIFTING_LOOP_STRAND_COMPONENT_NAME;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                    {
                        sLiftingComponentName = PINTOS_SC_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP)
                    {  
                        sLiftingComponentName = PEIKKO_PNLF_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        sLiftingComponentName = m_oData.oWallEndLoops.sWallEndLiftingLoopCustomComponentName;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_PB_LOOP)
                    {
                        sLiftingComponentName = PINTOS_PB_LOOP_COMPONENT_NAME;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SA_LOOP)
                    {
                        sLiftingComponentName = PINTOS_SA_LOOP_COMPONENT_NAME;
                    }
                }
            }
            catch
            {

            }

            return sLiftingComponentName;
        }

        /// <summary>
        /// Adds the inserted custom component to the input part's cast unit and saves the assembly.
        /// Plugin-type loops are not added here.
        /// </summary>
        private void AddHorizontalCustomComponentLiftingPartToCastUnit(Component oLiftingLoopComponent, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                Assembly oCurrentCastUnit = m_oInputs.GetInputPartsCastUnit();
                oCurrentCastUnit.Add(oLiftingLoopComponent);
                oCurrentCastUnit.Modify();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Moves all three stored points in local Z by the transverse offset. Horizontal loops use
        /// their own offset. Wall-end loops use the wall offset, with the sign flipped for START,
        /// because the wall-end plane's Y axis, and with it Z, is reversed there. The optional
        /// shift out of the element follows.
        /// </summary>
        private void OffsetHorizontalLiftingLoop(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ComponentInputStorage oComponentInputForLiftingLoop)
        {
            try
            {
                double dOffsetInTransverseDimension = -1;

                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    dOffsetInTransverseDimension = m_oData.oLoops.dHorizontalLiftingLoopTransverseOffset;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    if(m_oData.oWallEndLoops.eWallLiftingPartPosition  == WallEndLoopData.eWallEndLiftingPartPosition.START)
                    {
                        dOffsetInTransverseDimension = -m_oData.oWallEndLoops.dWallEndLiftingLoopTransverseOffset;
                    }
                    else if(m_oData.oWallEndLoops.eWallLiftingPartPosition  == WallEndLoopData.eWallEndLiftingPartPosition.END)
                    {
                        dOffsetInTransverseDimension = m_oData.oWallEndLoops.dWallEndLiftingLoopTransverseOffset;
                    }
                }

                // change input points
                oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint1.Z -= dOffsetInTransverseDimension;
                oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint2.Z -= dOffsetInTransverseDimension;
                oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint3.Z -= dOffsetInTransverseDimension;

                // user offset
                SetLiftingInsertAwayFromElementIfEnabled(ref oComponentInputForLiftingLoop, eLiftingPartCreatedByLiftingInserts);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Moves the points along local Y, out through the face the probe reached, by the user's
        /// offset. This applies only to custom components and the two two-shell loop types. For
        /// example, an offset of 50 moves Y from 300 to 350 on all three points.
        /// </summary>
        private void SetLiftingInsertAwayFromElementIfEnabled(ref ComponentInputStorage oComponentInputForLiftingLoop, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.CUSTOM_COMPONENT || m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP || m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP))
                {
                    // offset outside of element             
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint1.Y += m_oData.oLoops.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint2.Y += m_oData.oLoops.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint3.Y += m_oData.oLoops.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
                }
                if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER) && (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.CUSTOM_COMPONENT || m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP || m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP))
                {
                    // offset outside of element               
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint1.Y += m_oData.oWallEndLoops.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint2.Y += m_oData.oWallEndLoops.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
                    oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint3.Y += m_oData.oWallEndLoops.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Plugins get a fixed name and BaseComponent.PLUGIN_OBJECT_NUMBER; a custom component gets
        /// the user-entered name and Number −1. The anchor role and unmatched types leave the new
        /// Component unnamed.
        /// </summary>
        private void SetLiftingComponentTypeAndName(Component oLiftingLoopComponent, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP )
                {
                    if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.LIFTING_LOOP_ROUND_BAR)
                    {
                        oLiftingLoopComponent.Name = LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.LIFTING_LOOP_STRAND)
                    {
                        oLiftingLoopComponent.Name = LIFTING_LOOP_STRAND_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_SC_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP)
                    {
                        oLiftingLoopComponent.Name = PEIKKO_PNLF_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.ANSTAR_AN_LIFTING_ANCHOR)
                    {
                        oLiftingLoopComponent.Name = ANSTAR_AN_LIFTING_ANCHOR_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        oLiftingLoopComponent.Name = m_oData.oLoops.sHorizontalLiftingLoopCustomComponentName;
                        oLiftingLoopComponent.Number = DEFAULT_INTEGER_VALUE;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_PB_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_PB_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SA_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_SA_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER)
                {
                    if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.LIFTING_LOOP_ROUND_BAR)
                    {
                        oLiftingLoopComponent.Name = LIFTING_LOOP_ROUND_BAR_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.LIFTING_LOOP_STRAND)
                    {
                        oLiftingLoopComponent.Name = LIFTING_LOOP_STRAND_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_SC_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP)
                    {
                        oLiftingLoopComponent.Name = PEIKKO_PNLF_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.CUSTOM_COMPONENT)
                    {
                        oLiftingLoopComponent.Name = m_oData.oWallEndLoops.sWallEndLiftingLoopCustomComponentName;
                        oLiftingLoopComponent.Number = DEFAULT_INTEGER_VALUE;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_PB_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_PB_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                    else if (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SA_LOOP)
                    {
                        oLiftingLoopComponent.Name = PINTOS_SA_LOOP_COMPONENT_NAME;
                        oLiftingLoopComponent.Number = BaseComponent.PLUGIN_OBJECT_NUMBER;
                    }
                }
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Reads the component's current string, double and integer attributes into hashtables and
        /// writes each one back with SetAttribute. Every value the object holds is therefore set
        /// explicitly before the next Insert, without opening a dialog.
        /// </summary>
        private void ReSetAllLoopAttributes(ref Component oLiftingLoopRoundBar)
        {
            try
            {
                // reset attribute values to defaults, since we do not want to show user dialog to change the values
                Hashtable htStringAttributes = new Hashtable();
                oLiftingLoopRoundBar.GetStringUserProperties(ref htStringAttributes);

                Hashtable htDistanceAttributes = new Hashtable();
                oLiftingLoopRoundBar.GetDoubleUserProperties(ref htDistanceAttributes);

                Hashtable htIntAttributes = new Hashtable();
                oLiftingLoopRoundBar.GetIntegerUserProperties(ref htIntAttributes);

                // apply values read fromattribute file
                foreach (DictionaryEntry oEntry in htStringAttributes)
                {
                    oLiftingLoopRoundBar.SetAttribute(oEntry.Key as string, oEntry.Value as string);
                }

                foreach (DictionaryEntry oEntry in htDistanceAttributes)
                {
                    oLiftingLoopRoundBar.SetAttribute(oEntry.Key as string, Convert.ToDouble(oEntry.Value));
                }

                foreach (DictionaryEntry oEntry in htIntAttributes)
                {
                    oLiftingLoopRoundBar.SetAttribute(oEntry.Key as string, Convert.ToInt32(oEntry.Value));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Matches on role only. When several entries share a role the last one wins, and 0 is
        /// returned when none matches.
        /// </summary>
        private int GetIDBasedOnComponentName(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            int iIDnumber = 0;
            try
            {
                for (int i = 0; i < lInsertedComponents.Count; i++)
                {
                    if (lInsertedComponents[i].eLiftingPartCreatedByLiftingInserts == eLiftingPartCreatedByLiftingInserts)
                    {
                        iIDnumber = lInsertedComponents[i].iComponentID;
                    }
                }
            }
            catch
            {
            	iIDnumber = 0;
            }

            return iIDnumber;
        }

        /// <summary>
        /// Selects the parent plugin by its ID and walks its children. Only Component or CustomPart
        /// children carrying a non-empty LI_SUB_COMPONENT tag are listed, each role and name pair
        /// once. Untagged children are ignored, so objects made elsewhere are never modified here.
        /// Returns true even when nothing is found.
        /// </summary>
        private bool GetComponentsInsertedByLiftingInserts(List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            bool bResult = true;

            try
            {
                // Select lifting insert
                Component oCurrentLiftingInsert = new Component();
                // Only the ID is set; Select then reads the rest of this parent plugin from the
                // model.
                oCurrentLiftingInsert.Identifier.ID = m_iCurrentLiftingInsertPluginID;

                // Get lifting insert parts
                oCurrentLiftingInsert.Select();
                ModelObjectEnumerator oLiftingInsertParts = oCurrentLiftingInsert.GetChildren();

                while (oLiftingInsertParts.MoveNext())
                {
                    ModelObject oPart = oLiftingInsertParts.Current;

                    // check that child part is component, currently this is the way to detect lifting parts inserted by lifting inserts
                    if (oPart.GetType().Name == COMPONENT_TYPE_COMPONENT || oPart.GetType().Name == COMPONENT_TYPE_CUSTOM_PART)
                    {
                        // create a new
                        Component oComponent = new Component();
                        // Each child is reselected as a Component by its ID so its tag and name
                        // can be read.
                        oComponent.Identifier.ID = oPart.Identifier.ID;

                        oComponent.Select();

                        // fetch attribute
                        eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInsert;

                        string sNestedComponentType = string.Empty;
                        oComponent.GetAttribute(COMPONENT_CREATED_BY_LIFTING_INSERTS_IDENTIFY_ATTRIBUTE, ref sNestedComponentType);

                        eLiftingPartCreatedByLiftingInsert = GetEnumeratorBasedOnString(sNestedComponentType);

                        string sNestedComponentName = string.Empty;
                        sNestedComponentName = oComponent.Name;

                        // An empty tag means the child was not made here;
                        // GetEnumeratorBasedOnString would otherwise map it to the left loop.
                        if (sNestedComponentType != string.Empty)
                        {
                            // A repeated role and name pair is listed once, and the first one
                            // found keeps its ID.
                            if (CheckIfComponentIsFoundFromList(eLiftingPartCreatedByLiftingInsert, sNestedComponentName, lInsertedComponents) == false)
                            {
                                tInfoOfComponentsInsertedWithLiftingInsert oTemporaryComponentInsertedByLiftingInsert = new tInfoOfComponentsInsertedWithLiftingInsert(sNestedComponentName, eLiftingPartCreatedByLiftingInsert, oComponent.Identifier.ID);

                                lInsertedComponents.Add(oTemporaryComponentInsertedByLiftingInsert);
                            }
                        }
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// An unknown string returns LEFT_HORIZONTAL_LOOP. The anchor is tagged with
        /// LIFTING_ANCHOR_IDENTIFY_NAME, not the enum name, and is compared with that.
        /// </summary>
        private ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts GetEnumeratorBasedOnString(string sNestedComponentType)
        {
            ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP;
            try
            {
                if (sNestedComponentType == ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP.ToString())
                {
                    eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP;
                }
                else if (sNestedComponentType == ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP.ToString())
                {
                    eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP;
                }
                else if (sNestedComponentType == ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER.ToString())
                {
                    eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER;
                }
                else if (sNestedComponentType == ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER.ToString())
                {
                    eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER;
                }
                else if (sNestedComponentType == LIFTING_ANCHOR_IDENTIFY_NAME)
                {
                    eLiftingPartCreatedByLiftingInserts = ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts.LIFTING_ANCHOR;
                }
            }
            catch
            {

            }

            return eLiftingPartCreatedByLiftingInserts;
        }

        // inserts with same type can share component, but have different name
        private bool CheckIfComponentIsFoundFromList(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, string sNestedComponentName, List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            bool bComponentIsFoundFromList = false;
            try
            {
                for (int i = 0; i < lInsertedComponents.Count; i++)
                {
                    if (lInsertedComponents[i].eLiftingPartCreatedByLiftingInserts == eLiftingPartCreatedByLiftingInserts && lInsertedComponents[i].sComponentName.CompareTo(sNestedComponentName) == 0)
                    {
                        bComponentIsFoundFromList = true;
                    }
                }
            }
            catch
            {
                bComponentIsFoundFromList = false;
            }

            return bComponentIsFoundFromList;
        }

        #region  CALCULATE_LIFTING_INSERT_INPUTS
        /// <summary>
        /// Dispatches on the dimensioning mode of the part's family. If no mode matches, nothing is
        /// computed, the result stays true, and the storage keeps its empty default.
        /// </summary>
        private bool CalculateLiftingPartInputPositionsAndGetComponentInputPart(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref Component oLiftingComponent, ref ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart)
        {
            bool bResult = true;

            try
            {
                if (UseDistanceFromCenterOfGravity(eLiftingPartCreatedByLiftingInserts) == true)
                {
                    if (CalculateLiftingLoopInputPoints_DimensionFromCenterOfGravity(eLiftingPartCreatedByLiftingInserts, ref oLiftingComponent, ref oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart) == false)
                    {
                        bResult = false;
                    }
                }
                else if (UseDistanceFromElementStart(eLiftingPartCreatedByLiftingInserts) == true)
                {
                    if (CalculateLiftingLoopPoint_DimensionFromCastUnitStart(eLiftingPartCreatedByLiftingInserts, ref oLiftingComponent, ref oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart) == false)
                    {
                        bResult = false;
                    }
                }
                else if (UseDistanceFromElementStartAndEnd(eLiftingPartCreatedByLiftingInserts) == true)
                {
                    if (CalculateLiftingLoopPoint_DimensionFromCastUnitStartAndEnd(eLiftingPartCreatedByLiftingInserts, ref oLiftingComponent, ref oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart) == false)
                    {
                        bResult = false;
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }
        
        /// <summary>
        /// Distance from the center of gravity: mode 0 for horizontal loops, mode 1 for wall-end
        /// loops.
        /// </summary>
        private bool UseDistanceFromCenterOfGravity(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            bool bUseCenterOfGravityDimension = false;
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    if (m_oData.oLoops.iLoopDimensionType == 0)
                    {
                        bUseCenterOfGravityDimension = true;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    if (m_oData.oWallEndLoops.iWallLoopDimensionType == 1)
                    {
                        bUseCenterOfGravityDimension = true;
                    }
                }
            }
            catch
            {

            }

            return bUseCenterOfGravityDimension;
        }

        /// <summary>
        /// Both parts measured from the cast unit start: mode 1 for horizontal loops, mode 2 for
        /// wall-end loops.
        /// </summary>
        private bool UseDistanceFromElementStart(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            bool bUseDimensionFromElementStart = false;
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    if (m_oData.oLoops.iLoopDimensionType == 1)
                    {
                        bUseDimensionFromElementStart = true;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER)
                {
                    if (m_oData.oWallEndLoops.iWallLoopDimensionType == 2)
                    {
                        bUseDimensionFromElementStart = true;
                    }
                }
            }
            catch
            {

            }

            return bUseDimensionFromElementStart;
        }

        /// <summary>
        /// Left part measured from the start and right part from the end: mode 2 for horizontal
        /// loops, mode 3 for wall-end loops.
        /// </summary>
        private bool UseDistanceFromElementStartAndEnd(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            bool bUseDimensionFromElementStartAndEnd = false;
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    if (m_oData.oLoops.iLoopDimensionType == 2)
                    {
                        bUseDimensionFromElementStartAndEnd = true;
                    }
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER)
                {
                    if (m_oData.oWallEndLoops.iWallLoopDimensionType == 3)
                    {
                        bUseDimensionFromElementStartAndEnd = true;
                    }
                }
            }
            catch
            {

            }

            return bUseDimensionFromElementStartAndEnd;
        }

        /// <summary>
        /// Places the probe line at X = −distance for the left part and at +distance for the right
        /// part; for example, 3000 gives lines at −3000 and 3000. The segment runs from Y = 0 to
        /// 10000 in the insertion plane, from the origin level out toward the insert side.
        /// </summary>
        private bool CalculateLiftingLoopInputPoints_DimensionFromCenterOfGravity(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref Component oLiftingComponent, ref ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart)
        {
            bool bResult = true;

            try
            {
                double dLoopDistanceFromCenterOfGravity = -1;

                GetLiftingPartDistanceToElementCenterOfGravityLenghtWise(eLiftingPartCreatedByLiftingInserts, ref dLoopDistanceFromCenterOfGravity);

                LineSegment oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity = new LineSegment(new Point(-dLoopDistanceFromCenterOfGravity, 0, 0), new Point(-dLoopDistanceFromCenterOfGravity, TEN_METERS_LONG_LINE_SEGMENT, 0));

                if (bLeftLiftingPart == false)
                {
                    oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity.Point1.X = oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity.Point1.X * ( -1 );
                    oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity.Point2.X = oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity.Point2.X * ( -1 );
                }

                SetPluginInputsOnTopLevelOfCastUnit(eLiftingPartCreatedByLiftingInserts, oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart, ref bResult, oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity);
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Intersects each part of the cast unit with the probe segment and keeps one list of hit
        /// points per part. The part whose last hit has the largest Y supplies the inputs.
        /// Two-shell components also receive every part, because they pick their shells from the
        /// whole cast unit.
        /// </summary>
        private void SetPluginInputsOnTopLevelOfCastUnit(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart, ref bool bResult, LineSegment oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity)
        {
            try
            {
                ArrayList aPartsOfInputCastUnit = new ArrayList();
                GetAllPartsBelongingToInputPartOrInputCastUnit(ref aPartsOfInputCastUnit);

                List<ArrayList> aIntersectionPoints = new List<ArrayList>();

                // get intersection points
                for (int i = 0; i < aPartsOfInputCastUnit.Count; i++)
                {
                    ArrayList oIntersectionPointsOfASinglePart = new ArrayList();
                    // GetPartPartOfModelObject returns null for unsupported types, and the
                    // resulting exception abandons the whole probe into the catch.
                    oIntersectionPointsOfASinglePart = (GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject)).GetSolid().Intersect(oVerticalLineSegmentInCorrectDistanceFromElementCenterOfGravity);
                    aIntersectionPoints.Add(oIntersectionPointsOfASinglePart);
                }

                // check missing part
                if (aIntersectionPoints.Count == 0)
                {
                    bResult = false;
                }
                else
                {
                    // detect largest height for lifting insert. if other parts are not concrete, they might have smaller heigh even if they are positioned higher in y-dimension compared to concrete
                    int iIndexOfPointWithHighestY = -1;
                    double dTemporaryHighestYValue = double.MinValue;

                    // check y values
                    for (int i = 0; i < aIntersectionPoints.Count; i++)
                    {
                        if (aIntersectionPoints[i].Count > 0)
                        {
                            // Only the last hit of each part is compared.
                            if ((aIntersectionPoints[i][aIntersectionPoints[i].Count - 1] as Point).Y > dTemporaryHighestYValue)
                            {
                                iIndexOfPointWithHighestY = i;
                                dTemporaryHighestYValue = (aIntersectionPoints[i][aIntersectionPoints[i].Count - 1] as Point).Y;
                            }
                        }
                    }

                    if (GetSubPluginType(eLiftingPartCreatedByLiftingInserts) == SubPluginInputTypes.InnerShellOuterShell_TwoPoints || GetSubPluginType(eLiftingPartCreatedByLiftingInserts) == SubPluginInputTypes.InnerShellOuterShellInsulation_TwoPoints)
                    {
                        // sandwich part combination
                        SetPluginInputsForSandwichLiftingInserts(oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart, aPartsOfInputCastUnit, aIntersectionPoints[iIndexOfPointWithHighestY], eLiftingPartCreatedByLiftingInserts);
                    }
                    else
                    {
                        // single part combination
                        SetPluginInputs(oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart, aPartsOfInputCastUnit[iIndexOfPointWithHighestY] as ModelObject, aIntersectionPoints[iIndexOfPointWithHighestY]);
                    }
                }
            }
            catch
            {
                // e.g. no part is hit, so there is no highest point
                bResult = false;
            }
        }

        /// <summary>
        /// The lifting-anchor type chosen for horizontal loops gets the three-part input. The two
        /// two-shell loop types get the two-shell input in either family. Everything else, custom
        /// components included, gets one part with three points.
        /// </summary>
        private SubPluginInputTypes GetSubPluginType(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            // default to one type of subplugins
            SubPluginInputTypes oSubPluginInputType = SubPluginInputTypes.OnePart_ThreePoints;

            // check horisontal loops first
            if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.ANSTAR_AN_LIFTING_ANCHOR)
            {
                oSubPluginInputType = SubPluginInputTypes.InnerShellOuterShellInsulation_TwoPoints;
            }
            else if ((eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER) && (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP || m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP) || (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP ) && (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP || m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP))
            {
                oSubPluginInputType = SubPluginInputTypes.InnerShellOuterShell_TwoPoints;
            }

            return oSubPluginInputType;
        }

        /// <summary>
        /// Same condition as the three-part layout in GetSubPluginType.
        /// </summary>
        private bool SandwichPluginRequiringInnerShellAsFirstInput(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            return (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.ANSTAR_AN_LIFTING_ANCHOR;
        }
        
        /// <summary>
        /// Same condition again: those components are set to the inner shell's height alone.
        /// </summary>
        private bool LiftingInsertShouldBePositionedBasedOnInnerShellTop(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            return (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.ANSTAR_AN_LIFTING_ANCHOR;         
        }

        /// <summary>
        /// Same condition as the two-shell layout: those components are set to the lower of the two
        /// shell heights.
        /// </summary>
        private bool LiftingInsertShouldBePositionedBasedOnInnerAndOuterShellTop(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            return (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER) && (m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP || m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType == WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP) || (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP) && (m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PINTOS_SC_LOOP || m_oData.oLoops.eHorizontalLiftingLoopComponenType == LoopData.eHorizontalLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP);
        }

        /// <summary>
        /// Reads the family's distance setting; for the anchor role the caller's value is left
        /// unchanged.
        /// </summary>
        private void GetLiftingPartDistanceToElementCenterOfGravityLenghtWise(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref double dLoopDistanceFromCenterOfGravity)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    dLoopDistanceFromCenterOfGravity = m_oData.oLoops.dLoopDistanceFromCenterOfGravity;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    dLoopDistanceFromCenterOfGravity = m_oData.oWallEndLoops.dWallLoopDistanceFromCenterOfGravity;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Start distance of the family; the anchor role leaves the caller's value.
        /// </summary>
        private void GetLiftingPartDistanceToElementStartOrTop(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref double dLoopDistanceFromElementStartOrElementTop)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    dLoopDistanceFromElementStartOrElementTop = m_oData.oLoops.dLoopDistanceFromStartOfElement;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER)
                {
                    dLoopDistanceFromElementStartOrElementTop = m_oData.oWallEndLoops.dWallLoopDistanceFromStartOfElement;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// End distance of the family; the anchor role leaves the caller's value.
        /// </summary>
        private void GetLoopDistanceToElementEndOrBottom(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref double dLoopDistanceFromElementEndOrElementBottom)
        {
            try
            {
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    dLoopDistanceFromElementEndOrElementBottom = m_oData.oLoops.dLoopDistanceFromEndOfElement;
                }
                else if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER)
                {
                    dLoopDistanceFromElementEndOrElementBottom = m_oData.oWallEndLoops.dWallLoopDistanceFromEndOfElement;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds two-point inputs for components that take the shells as parts. The two largest
        /// concrete parts by VOLUME_NET are taken as the shells. For the three-part type the inner
        /// shell is chosen by class; otherwise the larger part goes first. The heights are adjusted
        /// to the shells before the points are stored, and insulation is appended last when it is
        /// needed.
        /// </summary>
        private void SetPluginInputsForSandwichLiftingInserts(ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart, ArrayList aPartsOfInputCastUnit, ArrayList aIntersectionPoints, ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                // Replaces the caller's storage through ref, and the caller keeps this new object.
                oComponentInputForLiftingPart = new ComponentInputStorage();

                // The last hit of the chosen part's probe is the base point.
                Point oInputPoint1 = new Point(aIntersectionPoints[aIntersectionPoints.Count - 1] as Point);
                Point oInputPoint2 = new Point(oInputPoint1);

                // offset to one side
                if (bLeftLiftingPart)
                {
                    // The second point goes 100 along +X for the left part and −X for the right
                    // part, which defines the direction the component reads from its two points.
                    oInputPoint2.X += LIFTING_HOLE_DIAMETER_100;
                }
                else
                {
                    oInputPoint2.X -= LIFTING_HOLE_DIAMETER_100;
                }

                // add concrete parts to component input in sensible order, concrete volume is used to determine which is inner and which is outer panel
                ModelObject oBiggestAndSecondBiggestVolumeModelObject = null;
                ModelObject oBiggestAndSecondBiggestVolumeModelObject2 = null;

                // ref operators as used since object cannot be ref'd if declared in foreach ( ModelObject oPart in aPartsOfInputCastUnit )
                double dVolume = double.MinValue;
                double dVolume2 = double.MinValue;
                // A running top-two search: a larger volume pushes the current first into second
                // place. For example, volumes 5, 8 and 3 end with 8 first and 5 second. With fewer
                // than two concrete parts, the empty slot stays null and is still added as input.
                for (int i = 0; i < aPartsOfInputCastUnit.Count; i++)
                {
                    double dTemporaryVolume = 0;
                    (GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject)).GetReportProperty("VOLUME_NET", ref dTemporaryVolume);

                    string sTemporaryMaterialType = string.Empty;
                    (GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject)).GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sTemporaryMaterialType);

                    if (sTemporaryMaterialType == MATERIAL_TYPE_CONCRETE)
                    {
                        if (dTemporaryVolume > dVolume)
                        {
                            // move old to 2nd position
                            dVolume2 = dVolume;
                            oBiggestAndSecondBiggestVolumeModelObject2 = oBiggestAndSecondBiggestVolumeModelObject;

                            // set new as 1st
                            dVolume = dTemporaryVolume;
                            oBiggestAndSecondBiggestVolumeModelObject = GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject);
                        }
                        else if (dTemporaryVolume > dVolume2)
                        {
                            // set as 2nd position
                            dVolume2 = dTemporaryVolume;
                            oBiggestAndSecondBiggestVolumeModelObject2 = GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject);
                        }
                    }
                }

                // reformat input parts, get pluign inner shell as first part
                ModelObject oInnerShell = null;
                ModelObject oOuterShell = null;

                if (SandwichPluginRequiringInnerShellAsFirstInput(eLiftingPartCreatedByLiftingInserts))
                {
                    GetInnerAndOuterShellParts(ref oInnerShell, ref oOuterShell, oBiggestAndSecondBiggestVolumeModelObject, oBiggestAndSecondBiggestVolumeModelObject2);
                }
                else
                {
                    oInnerShell = oBiggestAndSecondBiggestVolumeModelObject;
                    oOuterShell = oBiggestAndSecondBiggestVolumeModelObject2;
                }

                // add model objects to component input parts
                oLiftingComponentInput.AddInputObject(oInnerShell);
                oLiftingComponentInput.AddInputObject(oOuterShell);

                // A fresh list, so this storage does not share its parts with any earlier one.
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts = new List<ModelObject>();
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts.Add(oInnerShell);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts.Add(oOuterShell);

                // set lifting parts vertical height to top of inner shell
                SetInputPointsToCorrectHeightBasedOnLiftingInsertType(eLiftingPartCreatedByLiftingInserts, oInnerShell, oOuterShell, ref oInputPoint1, ref oInputPoint2);

                oLiftingComponentInput.AddOneInputPosition(oInputPoint1);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oInputPoint1 = new Point(oInputPoint1);
                oLiftingComponentInput.AddOneInputPosition(oInputPoint2);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oInputPoint2 = new Point(oInputPoint2);

                // add insulation as third input part if the plugin needs it
                if (GetSubPluginType(eLiftingPartCreatedByLiftingInserts) == SubPluginInputTypes.InnerShellOuterShellInsulation_TwoPoints)
                {
                    ModelObject oSandwichInsulationModelObject = null;
                    // When no insulation is found, a warning is shown and null is still added as
                    // the third input part.
                    if (FindSandwichInsulationObject(ref oSandwichInsulationModelObject) == false)
                    {
                        MessageBox.Show("Could not identify sandwich insulation!");
                    }

                    oLiftingComponentInput.AddInputObject(oSandwichInsulationModelObject);
                    oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts.Add(oSandwichInsulationModelObject);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The insulation is taken as the largest part whose material type is MISCELLANEOUS.
        /// Returns false when none exists, leaving the ref untouched.
        /// </summary>
        private bool FindSandwichInsulationObject(ref ModelObject sandWichInsulationModelObject)
        {
            bool bSandwichInsulationFound = false;
            try
            {
                // find material with miscellaneous type material
                ArrayList aCastUnitParts = new ArrayList();
                GetAllPartsBelongingToInputPartOrInputCastUnit(ref aCastUnitParts);

                ModelObject oTemporaryMiscellaneousPart = null;
                double dTemporaryMiscellaneousPartVolume = double.MinValue;

                // ref operators as used since object cannot be ref'd if declared in foreach ( ModelObject oPart in aPartsOfInputCastUnit )
                for (int i = 0; i < aCastUnitParts.Count; i++)
                {
                    double dVolume = 0;
                    (GetPartPartOfModelObject(aCastUnitParts[i] as ModelObject)).GetReportProperty("VOLUME_NET", ref dVolume);

                    string sMaterialType = string.Empty;
                    (GetPartPartOfModelObject(aCastUnitParts[i] as ModelObject)).GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sMaterialType);

                    if (sMaterialType == MATERIAL_TYPE_MISCELLANEOUS)
                    {
                        if (dVolume > dTemporaryMiscellaneousPartVolume)
                        {
                            dTemporaryMiscellaneousPartVolume = dVolume;
                            oTemporaryMiscellaneousPart = GetPartPartOfModelObject(aCastUnitParts[i] as ModelObject);
                        }
                    }
                }

                // check that found
                if (oTemporaryMiscellaneousPart != null)
                {
                    bSandwichInsulationFound = true;
                    sandWichInsulationModelObject = oTemporaryMiscellaneousPart;
                }
            }
            catch
            {

            }

            return bSandwichInsulationFound;
        }

        /// <summary>
        /// The probe runs vertically through the first input point at the shell's center-of-gravity
        /// depth and is built by a helper. The inner-shell type takes the Y of the first hit on the
        /// inner shell. The two-shell type takes the lower of the first hits on both shells; for
        /// example, 2400 and 2500 give 2400. If a shell is missed, Y keeps the value from the
        /// highest-part probe.
        /// </summary>
        private void SetInputPointsToCorrectHeightBasedOnLiftingInsertType(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ModelObject innerShell, ModelObject outerShell, ref Point oInputPoint1, ref Point oInputPoint2)
        {
            try
            {
                Point oInnerShellCenterOfGravity = new Point();
                // The inner shell's center of gravity only supplies the Z depth of the probe line.
                Common.CommonFunctions.GetCenterOfGravity(innerShell as Part, ref oInnerShellCenterOfGravity);

                // line segment vertical at given position
                LineSegment oInnerShellCenterOfGravityVerticalLineSegment = new LineSegment();
                Common.CommonFunctions.GetVerticalLineSegmentAtGivenPositionInPluginCoordinateSystem(ref oInnerShellCenterOfGravityVerticalLineSegment, new Point(oInputPoint1.X, oInputPoint1.Y, oInnerShellCenterOfGravity.Z));

                ArrayList aIntersectionPoints;

                if (LiftingInsertShouldBePositionedBasedOnInnerShellTop(eLiftingPartCreatedByLiftingInserts))
                {
                    // set inner shell as y
                    aIntersectionPoints = new ArrayList();
                    aIntersectionPoints = ((innerShell as Part).GetSolid()).Intersect(oInnerShellCenterOfGravityVerticalLineSegment);

                    if (aIntersectionPoints.Count > 0)
                    {
                        oInputPoint1.Y = (aIntersectionPoints[0] as Point).Y;
                        oInputPoint2.Y = (aIntersectionPoints[0] as Point).Y;
                    }
                }
                else if (LiftingInsertShouldBePositionedBasedOnInnerAndOuterShellTop(eLiftingPartCreatedByLiftingInserts))
                {
                    // lower of inner and outer shell y
                    Point oOuterShellCenterOfGravity = new Point();
                    Common.CommonFunctions.GetCenterOfGravity(outerShell as Part, ref oOuterShellCenterOfGravity);

                    LineSegment oOuterShellCenterOfGravityVerticalLineSegment = new LineSegment();
                    Common.CommonFunctions.GetVerticalLineSegmentAtGivenPositionInPluginCoordinateSystem(ref oOuterShellCenterOfGravityVerticalLineSegment, new Point(oInputPoint1.X, oInputPoint1.Y, oOuterShellCenterOfGravity.Z));

                    aIntersectionPoints = new ArrayList();
                    aIntersectionPoints = ((innerShell as Part).GetSolid()).Intersect(oInnerShellCenterOfGravityVerticalLineSegment);

                    ArrayList aIntersectionPoints2 = new ArrayList(); ;
                    aIntersectionPoints2 = ((outerShell as Part).GetSolid()).Intersect(oOuterShellCenterOfGravityVerticalLineSegment);

                    if (aIntersectionPoints.Count > 0 && aIntersectionPoints2.Count > 0)
                    {
                        // pick smaller one
                        if ((aIntersectionPoints[0] as Point).Y < (aIntersectionPoints2[0] as Point).Y)
                        {
                            oInputPoint1.Y = (aIntersectionPoints[0] as Point).Y;
                            oInputPoint2.Y = (aIntersectionPoints[0] as Point).Y;
                        }
                        else
                        {
                            // bigger or equal goes here, note that equal will be default anyway in this case
                            oInputPoint1.Y = (aIntersectionPoints2[0] as Point).Y;
                            oInputPoint2.Y = (aIntersectionPoints2[0] as Point).Y;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The class is compared as text with the configured inner-shell class number, so class "3"
        /// matches 3. The bigger shell is tested first; when neither matches, the bigger one is
        /// taken as the inner shell.
        /// </summary>
        private void GetInnerAndOuterShellParts(ref ModelObject innerShell, ref ModelObject outerShell, ModelObject biggerVolumeModelObject, ModelObject secondBiggestVolumeModelObject)
        {
            try
            {
                // fetch class from inputs to see if inner shell has been picked based on class
                if ((biggerVolumeModelObject as Part).Class == m_oData.oLoops.iInnerShellClass.ToString())
                {
                    innerShell = biggerVolumeModelObject;
                    outerShell = secondBiggestVolumeModelObject;
                }
                else if ((secondBiggestVolumeModelObject as Part).Class == m_oData.oLoops.iInnerShellClass.ToString())
                {
                    innerShell = secondBiggestVolumeModelObject;
                    outerShell = biggerVolumeModelObject;
                }
                else
                {
                    innerShell = biggerVolumeModelObject;
                    outerShell = secondBiggestVolumeModelObject;

                    // user should be warned because lifting insert position might be wrong
                    MessageBox.Show(COULD_NOT_DETERMINE_INNER_AND_OUTER_SHELL, ModelObjectCreator.WARNING);
                } 
            }
            catch
            {

            }
        }

        /// <summary>
        /// Single-part layout. Point 1 is the last probe hit on the chosen part. Point 2 lies 100
        /// along X, and point 3 lies 100 along Z, each in opposite directions for left and right.
        /// For example, a left hit at (−3000, 400, 0) gives (−2900, 400, 0) and (−3000, 400, −100).
        /// </summary>
        private void SetPluginInputs(ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart, ModelObject oInputObjectForComponent, ArrayList aIntersectionPoints)
        {
            try
            {
                oComponentInputForLiftingPart = new ComponentInputStorage();

                Point oInputPoint1 = new Point(aIntersectionPoints[aIntersectionPoints.Count - 1] as Point);
                Point oInputPoint2 = new Point(oInputPoint1);
                Point oInputPoint3 = new Point(oInputPoint1);

                // offset to one side
                if (bLeftLiftingPart)
                {
                    oInputPoint2.X += LIFTING_HOLE_DIAMETER_100;
                    oInputPoint3.Z -= LIFTING_HOLE_DIAMETER_100;
                }
                else
                {
                    oInputPoint2.X -= LIFTING_HOLE_DIAMETER_100;
                    oInputPoint3.Z += LIFTING_HOLE_DIAMETER_100;
                }

                // oLiftingComponentInput gets the same part and points, but the stored copy is
                // what later offsets change and what is set on the component.
                oLiftingComponentInput.AddInputObject(oInputObjectForComponent);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts = new List<ModelObject>();
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oComponentInputParts.Add(oInputObjectForComponent);

                oLiftingComponentInput.AddOneInputPosition(oInputPoint1);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oInputPoint1 = new Point(oInputPoint1);
                oLiftingComponentInput.AddOneInputPosition(oInputPoint2);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oInputPoint2 = new Point(oInputPoint2);
                oLiftingComponentInput.AddOneInputPosition(oInputPoint3);
                oComponentInputForLiftingPart.LiftingLoopComponentInput.oInputPoint3 = new Point(oInputPoint3);                
            }
            catch
            {

            }
        }

        #endregion

        /// <summary>
        /// Creates a pipe and a boolean cut for the hole, both spanning the father part found under
        /// the hole point. The pipe is inserted and added to the cast unit. The cut beam is then
        /// inserted, applied to the father as a BooleanPart, used for the stirrup polygons, and
        /// deleted. On failure, the cut beam is deleted if it was inserted.
        /// </summary>
        private void CreateLiftingHole(ComponentInput oLiftingComponentInputs, ComponentInputStorage oComponentInputForLiftingLoop)
        {
            Beam oLiftingHoleCutPart = new Beam();
            Beam oLiftingHolePipeInsideCastUnit = new Beam();

            // own copy of the inputs, so the lifting loop inputs are not changed
            ComponentInputStorage oComponentInputForLiftingHole = new ComponentInputStorage(oComponentInputForLiftingLoop);

            try
            {
                // set profile, material and other attributes for parts
                SetLiftingHoleAndLiftingHolePipePoints(ref oLiftingHoleCutPart, ref oLiftingHolePipeInsideCastUnit, ref oComponentInputForLiftingHole);
                // The profile follows the diameter chosen in Initialize.
                SetLiftingHoleAttributes(ref oLiftingHoleCutPart);
                SetLiftingHolePipeAttributes(ref oLiftingHolePipeInsideCastUnit);

                // insert parts
                oLiftingHolePipeInsideCastUnit.Insert();

                // add hole pipe to assembly
                AddLiftingHolePipeToElementAssembly(oLiftingHolePipeInsideCastUnit);

                oLiftingHoleCutPart.Class = "BlOpCl";
                oLiftingHoleCutPart.Insert();

                BooleanPart oBooleanPartToBooleanCutLiftingHoleCutPartFromCastUnit = new BooleanPart();
                oBooleanPartToBooleanCutLiftingHoleCutPartFromCastUnit.Father = oComponentInputForLiftingHole.LiftingLoopComponentInput.oComponentInputParts[0];
                oBooleanPartToBooleanCutLiftingHoleCutPartFromCastUnit.SetOperativePart(oLiftingHoleCutPart);
                // The cut acts on the father part, the concrete part that the hole line crosses.
                oBooleanPartToBooleanCutLiftingHoleCutPartFromCastUnit.Insert();

                // create lifting hole reinforcing bars if user has said that hole reinforcing is needed
                if (m_oData.oLiftingHoles.CreateLiftingHoleReinforcing == Common.CommonFunctions.YesNoEnum.Yes)
                {
                    // Reads the cut beam's start point, so it must run before the cut beam is
                    // deleted below.
                    CreateLiftingHoleReinforcing(oComponentInputForLiftingHole.LiftingLoopComponentInput.oComponentInputParts[0], oLiftingHoleCutPart);
                }

                // delete model objects that were used for intermediate calculations
                oLiftingHoleCutPart.Delete();
            }
            catch
            {
                // A non-zero ID shows the cut beam was inserted before the failure.
                if (oLiftingHoleCutPart.Identifier.ID != 0)
                {
                    oLiftingHoleCutPart.Delete();                        
                }
            }
        }

        /// <summary>
        /// The probe runs 10000 each way in Z through the hole point. Among concrete parts, the
        /// last one hit in list order becomes the father, so a later sub-assembly part wins over
        /// the main part when both are crossed.
        /// </summary>
        private void GetFatherPartForLiftingHole(ref ModelObject oFatherPartForLiftingHole, Point oLiftingHolePoint1, Point oLiftingHolePoint2)
        {
            try
            {
                // line segment is extended far to both directions to make sure something is found
                LineSegment oLiftingHoleLineSegment = new LineSegment(new Point(oLiftingHolePoint1), new Point(oLiftingHolePoint2));
                oLiftingHoleLineSegment.Point1.Z += TEN_METERS_LONG_LINE_SEGMENT;
                oLiftingHoleLineSegment.Point2.Z -= TEN_METERS_LONG_LINE_SEGMENT;

                // parts inside element
                ArrayList aCastUnitParts = new ArrayList();
                GetAllPartsBelongingToInputPartOrInputCastUnit(ref aCastUnitParts);

                // section from each part, select the one with intersections
                ArrayList aIntersectionPoints = new ArrayList();

                for (int i = 0; i < aCastUnitParts.Count; i++)
                {
                    aIntersectionPoints.Clear();

                    // contour plates are skipped as father part candidates
                    if (aCastUnitParts[i].GetType().Name != MODEL_OBJECT_TYPE_CONTOUR_PLATE)
                    {
                        string sTemporaryMaterialType = string.Empty;
                        (GetPartPartOfModelObject(aCastUnitParts[i] as ModelObject)).GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sTemporaryMaterialType);

                        if (sTemporaryMaterialType == MATERIAL_TYPE_CONCRETE)
                        {
                            aIntersectionPoints = ((GetPartPartOfModelObject(aCastUnitParts[i] as ModelObject)).GetSolid()).Intersect(oLiftingHoleLineSegment);

                            if (aIntersectionPoints.Count > 0)
                            {
                                // has intersections, set as father
                                oFatherPartForLiftingHole = aCastUnitParts[i] as ModelObject;
                            }
                        }
                    }
                }

                // note: null if no intersections
                if (oFatherPartForLiftingHole == null)
                {
                    MessageBox.Show(LIFTING_HOLE_OUTSIDE_ELEMENT_CHECK_DIMENSIONS, ModelObjectCreator.ERROR);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds both beams from one reference point. The cut beam runs from half a part width in
        /// front of one face to half a width past the other, and the pipe runs exactly face to
        /// face. For example, faces at Z = −100 and 100 (width 200) give a cut from −200 to 200 and
        /// a pipe from −100 to 100.
        /// </summary>
        private void SetLiftingHoleAndLiftingHolePipePoints(ref Beam oLiftingHoleCutPart, ref Beam oLiftingHolePipeInsideCastUnit, ref ComponentInputStorage oComponentInputForLiftingLoop)
        {
            try
            {
                // fetch max and min points, note: cs z-axis vertical, x-axis also horizontal
                Point oLiftingHolePointInsideElement = new Point();
                GetLiftingHoleReferencePointInsideElement(ref oLiftingHolePointInsideElement, oComponentInputForLiftingLoop);

                Point oLeftPointOfElementAtCenterOfGravityXDimension = new Point(oLiftingHolePointInsideElement);
                Point oRightPointOfElementAtCenterOfGravityXDimension = new Point(oLiftingHolePointInsideElement);
                Point oLeftPointOfElementAtCenterOfGravityXDimension2 = new Point(oLiftingHolePointInsideElement);
                Point oRightPointOfElementAtCenterOfGravityXDimension2 = new Point(oLiftingHolePointInsideElement);

                // lifting hole is cut from the concrete part that the hole line intersects
                ModelObject oFatherPartForLiftingHole = null;
                // Both points are still equal here, so the probe is a straight line along Z
                // through the reference point.
                GetFatherPartForLiftingHole(ref oFatherPartForLiftingHole, oLeftPointOfElementAtCenterOfGravityXDimension, oRightPointOfElementAtCenterOfGravityXDimension);

                // only one input part for lifting hole
                List<ModelObject> oTemporaryModelObjectList1 = new List<ModelObject>();
                oTemporaryModelObjectList1.Add(oFatherPartForLiftingHole);
                // Replaces the list in the hole's own copy only; the loop storage keeps its own
                // parts.
                oComponentInputForLiftingLoop.LiftingLoopComponentInput.oComponentInputParts = oTemporaryModelObjectList1;

                // fetch width, note: cs z-axis vertical, x-axis also horizontal
                double dWidth = -1;
                double dPartSide1 = -1;
                double dPartSide2 = -1;
                // Width and face positions are measured along local Z, the depth, at the reference
                // point.
                CalculateSidesOfTheFatherPart(ref dWidth, ref dPartSide1, ref dPartSide2, oLeftPointOfElementAtCenterOfGravityXDimension, oFatherPartForLiftingHole);

                // calculate two points for hole, one in front and one behind father part since hole does not have thickness and must surround concrete
                oLeftPointOfElementAtCenterOfGravityXDimension.Z = dPartSide1 - dWidth / 2;
                oRightPointOfElementAtCenterOfGravityXDimension.Z = dPartSide2 + dWidth / 2;

                // set start and end points for lifting hole
                oLiftingHoleCutPart.StartPoint = oLeftPointOfElementAtCenterOfGravityXDimension;
                oLiftingHoleCutPart.EndPoint = oRightPointOfElementAtCenterOfGravityXDimension;

                // calculate two points for hole pipe, along element, not a cut so no need to avoid element plane height
                oLeftPointOfElementAtCenterOfGravityXDimension2.Z = dPartSide1;
                oRightPointOfElementAtCenterOfGravityXDimension2.Z = dPartSide2;

                // set start and end points for hole pipe
                oLiftingHolePipeInsideCastUnit.StartPoint = oLeftPointOfElementAtCenterOfGravityXDimension2;
                oLiftingHolePipeInsideCastUnit.EndPoint = oRightPointOfElementAtCenterOfGravityXDimension2;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Starts from the loop's first input point and sets Y to the reference height: the center
        /// of gravity in the current plane, or the main part origin for a center-line offset. X is
        /// then shifted by the user offset, or by −0.1 × cast unit length for the default value,
        /// and the vertical offset is added to Y. For example, a length of 10000 with the default
        /// moves X by −1000.
        /// </summary>
        private void GetLiftingHoleReferencePointInsideElement(ref Point oLiftingHolePointInsideElement, ComponentInputStorage oComponentInputForLiftingLoop)
        {
            try
            {
                oLiftingHolePointInsideElement = new Point(oComponentInputForLiftingLoop.LiftingLoopComponentInput.oInputPoint1);

                Point oCenterOfGravityPoint = new Point();
                if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleOffsetType == LiftingHoleGeometryData.eOffsetTypes.FROM_CENTER_OF_GRAVITY)
                {
                    m_oInputs.GetInputPartsCastUnitsCenterOfGravity(ref oCenterOfGravityPoint);

                    // The matrix maps the returned point into the current plane's local
                    // coordinates, so its Y is comparable with the loop point.
                    oCenterOfGravityPoint = new Point(m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToLocal.Transform(oCenterOfGravityPoint));
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleOffsetType == LiftingHoleGeometryData.eOffsetTypes.FROM_CENTER_LINE)
                {
                    oCenterOfGravityPoint = new Point(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().Origin);
                }

                // calculate cast unit length
                double dCastUnitStartPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP);

                double dCastUnitEndPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitEndXCoordinateInCurrentCoordinateSystem(ref dCastUnitEndPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP);

                double dCastUnitLenght = Math.Abs(dCastUnitStartPointXValueInCurrentCoordinateSystem) + Math.Abs(dCastUnitEndPointXValueInCurrentCoordinateSystem);

                // rebar point inside element, cs y-axis vertical, z-axis towards user
                oLiftingHolePointInsideElement.Y = oCenterOfGravityPoint.Y;

                // if 100000000 then user let default do it's thing
                if (m_oData.oLiftingHoles.oGeometry.dLiftingHoleOffsetFromLoopCenterLongitudinalDimension == 100000000)
                {
                    oLiftingHolePointInsideElement.X -= 0.1 * dCastUnitLenght;
                }
                else
                {
                    oLiftingHolePointInsideElement.X += m_oData.oLiftingHoles.oGeometry.dLiftingHoleOffsetFromLoopCenterLongitudinalDimension;
                }

                oLiftingHolePointInsideElement.Y += m_oData.oLiftingHoles.oGeometry.dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds the pipe's own assembly to the cast unit as a sub-assembly and saves the cast unit.
        /// </summary>
        private void AddLiftingHolePipeToElementAssembly(Beam oLiftingHolePipeInsideCastUnit)
        {
            try
            {
                // add hole pipe to assembly
                Assembly oCurrentCastUnit = m_oInputs.GetInputPartsCastUnit();

                oCurrentCastUnit.Add(oLiftingHolePipeInsideCastUnit.GetAssembly());
                oCurrentCastUnit.Modify();
            }
            catch
            {

            }
        }

        /// <summary>
        /// A stirrup group of two polygons, one per face, with exact spacings across the part. Size
        /// and bend radius follow the hole diameter index. Name, class, grade and numbering come
        /// from the attribute settings, and no hooks are used.
        /// </summary>
        private void CreateLiftingHoleReinforcing(ModelObject oFather, Beam oLiftingHolePart)
        {
            try
            {
                RebarGroup oHoleSpecificReinforcingBars = new RebarGroup();

                Polygon oPolygon1 = new Polygon();
                Polygon oPolygon2 = new Polygon();

                CalculateLiftingHoleReinforcingBarPolygons(ref oPolygon1, ref oPolygon2, oLiftingHolePart, oFather);

                oHoleSpecificReinforcingBars.Polygons.Add(oPolygon1);
                oHoleSpecificReinforcingBars.Polygons.Add(oPolygon2);

                oHoleSpecificReinforcingBars.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS;                

                ArrayList aSpacings = new ArrayList();
                CalculateSpacingsForLiftingHoleReinforcingBars(ref aSpacings, oPolygon1, oFather);

                oHoleSpecificReinforcingBars.Spacings = aSpacings;

                oHoleSpecificReinforcingBars.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;

                oHoleSpecificReinforcingBars.Father = oFather;
                oHoleSpecificReinforcingBars.Name = m_oData.Attributes.StirrupName;
                oHoleSpecificReinforcingBars.Class = m_oData.Attributes.StirrupClass;
                // size and radius and bar shape based on hole type
                string sRebarSize = String.Empty;
                double dRebarBendingRadius = -1;

                // The index comes from GetLiftingHoleDiameterIndex, so in automatic mode it uses
                // the diameter chosen in Initialize.
                m_oLiftingHoleSpecification.GetRebarsizeAndBendingRadiusBasedOnLiftingHoleDiameter(ref sRebarSize, ref dRebarBendingRadius, GetLiftingHoleDiameterIndex());

                oHoleSpecificReinforcingBars.Size = sRebarSize;
                oHoleSpecificReinforcingBars.RadiusValues.Add(dRebarBendingRadius);

                oHoleSpecificReinforcingBars.Grade = m_oData.Attributes.StirrupGrade;
                oHoleSpecificReinforcingBars.NumberingSeries.StartNumber = m_oData.Attributes.StirrupStartNumber;
                oHoleSpecificReinforcingBars.NumberingSeries.Prefix = m_oData.Attributes.StirrupPrefix;

                oHoleSpecificReinforcingBars.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                oHoleSpecificReinforcingBars.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                oHoleSpecificReinforcingBars.FromPlaneOffset = LiftingHoleSpecification.REINFORCING_BAR_FROM_PLANE_OFFSET;

                oHoleSpecificReinforcingBars.Insert();
            }
            catch
            {

            }
        }

        /// <summary>
        /// A rectangle dDiameterX wide and dDiameterY high in the plane's X–Y, placed from the cut
        /// beam's start point: Y moves up by half the height, X by cover plus half the hole minus
        /// the width. The corners then run right, down and left; for example, 200 by 150 gives +200
        /// X, −150 Y, −200 X. The second polygon is the first shifted by the part width in Z.
        /// </summary>
        private void CalculateLiftingHoleReinforcingBarPolygons(ref Polygon oPolygon1, ref Polygon oPolygon2, Beam oLiftingHolePart, ModelObject oFather)
        {
            try
            {
                // get x vector
                double dDiameterX = -1;
                double dDiameterY = -1;

                m_oLiftingHoleSpecification.GetRebarDimensionsBasedOnLiftingHoleDiameter(ref dDiameterX, ref dDiameterY, GetLiftingHoleDiameterIndex());

                // reference point
                Point oTemporaryPoint = new Point(oLiftingHolePart.StartPoint);
                oTemporaryPoint.Y += dDiameterY / 2;
                oTemporaryPoint.X += LiftingHoleSpecification.LIFTING_HOLE_REINFORCING_CONCRETE_COVER_TOP_OF_HOLE + m_dLiftingHoleDiameter / 2 - dDiameterX;

                // move point to be on top of concrete surface, x-y-z is temporary coordinate system which is converted to plugins coordinate system when setting point
                double dColumnWidthInGivenLocation = -1;
                // Moves the first corner onto the first face hit along Z and returns the
                // face-to-face width. The other corners are copied from it afterwards, so they
                // share that Z.
                MovePointOnColumnEdgeInPositiveZSideInPluginCoordinateSystem(ref oTemporaryPoint, ref dColumnWidthInGivenLocation, oFather);

                // point in x dir, following bar shape
                Point oTemporaryPoint2 = new Point(oTemporaryPoint);
                oTemporaryPoint2.X += dDiameterX;

                // point in -y dir, following bar shape
                Point oTemporaryPoint3 = new Point(oTemporaryPoint2);
                oTemporaryPoint3.Y -= dDiameterY;

                //point in -x dir,following bar shape
                Point oTemporaryPoint4 = new Point(oTemporaryPoint3);
                oTemporaryPoint4.X -= dDiameterX;

                // points on surface
                oPolygon1.Points.Add(oTemporaryPoint);
                oPolygon1.Points.Add(oTemporaryPoint2);
                oPolygon1.Points.Add(oTemporaryPoint3);
                oPolygon1.Points.Add(oTemporaryPoint4);

                // temporary points to inner surface
                Point oTemporaryPointB = new Point(oTemporaryPoint);
                Point oTemporaryPoint2B = new Point(oTemporaryPoint2);
                Point oTemporaryPoint3B = new Point(oTemporaryPoint3);
                Point oTemporaryPoint4B = new Point(oTemporaryPoint4);

                oTemporaryPointB.Z += dColumnWidthInGivenLocation;
                oTemporaryPoint2B.Z += dColumnWidthInGivenLocation;
                oTemporaryPoint3B.Z += dColumnWidthInGivenLocation;
                oTemporaryPoint4B.Z += dColumnWidthInGivenLocation;

                // inner surface points
                oPolygon2.Points.Add(oTemporaryPointB);
                oPolygon2.Points.Add(oTemporaryPoint2B);
                oPolygon2.Points.Add(oTemporaryPoint3B);
                oPolygon2.Points.Add(oTemporaryPoint4B);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Needs at least two hits; otherwise the point and the width are left as passed.
        /// </summary>
        private void MovePointOnColumnEdgeInPositiveZSideInPluginCoordinateSystem(ref Point oPolygon1Point1, ref double dColumnWidthInGivenLocation, ModelObject oFather)
        {
            try
            {
                // get intersection points to column
                LineSegment oPositiveZVector = new LineSegment(new Point(oPolygon1Point1), new Point(oPolygon1Point1));
                oPositiveZVector.Point1.Z -= TEN_METERS_LONG_LINE_SEGMENT;
                oPositiveZVector.Point2.Z += TEN_METERS_LONG_LINE_SEGMENT;

                ArrayList aIntersectionPoints = new ArrayList();
                aIntersectionPoints = (GetPartPartOfModelObject(oFather)).GetSolid().Intersect(oPositiveZVector);

                // move point based on colum intersection points, if there are at least two hits
                if (aIntersectionPoints.Count >= 2)
                {
                    oPolygon1Point1.Z = (aIntersectionPoints[0] as Point).Z;
                    dColumnWidthInGivenLocation = Distance.PointToPoint(aIntersectionPoints[0] as Point, aIntersectionPoints[aIntersectionPoints.Count - 1] as Point);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// First and last spacings are fixed. The middle one is the face-to-face distance minus
        /// twice the sum of plane offset, bar size and end spacing; for example, width 300, offset
        /// 30, size 12 and end spacing 50 give 300 − 2 × 92 = 116, so 50, 116, 50. With fewer than
        /// two hits only the end spacings are added, and a non-numeric size leaves only the first.
        /// </summary>
        private void CalculateSpacingsForLiftingHoleReinforcingBars(ref ArrayList aSpacings, Polygon oPolygon1, ModelObject oFather)
        {
            try
            {
                // first spacing
                aSpacings.Add(LiftingHoleSpecification.REINFORCING_BAR_FIRST_LAST_SPACING);

                // calculate total spacing based on face with towards user
                Point oPointInPositiveZDir = new Point(oPolygon1.Points[0] as Point);
                // The probe spans ±5000 in Z through the first polygon corner.
                oPointInPositiveZDir += new Vector(0, 0, 5000);

                Point oPointInNegativeZDir = new Point(oPolygon1.Points[0] as Point);
                oPointInNegativeZDir -= new Vector(0, 0, 5000);

                // get intersection points
                LineSegment oTemporaryZLineSegment = new LineSegment(oPointInPositiveZDir, oPointInNegativeZDir);

                ArrayList aIntersectionPoints = new ArrayList();
                aIntersectionPoints = (GetPartPartOfModelObject(oFather)).GetSolid().Intersect(oTemporaryZLineSegment);

                if (aIntersectionPoints.Count >= 2)
                {

                    string sRebarSize = String.Empty;
                    double dRadius = 0;

                    m_oLiftingHoleSpecification.GetRebarsizeAndBendingRadiusBasedOnLiftingHoleDiameter(ref sRebarSize, ref dRadius, GetLiftingHoleDiameterIndex());

                    // middle spacing based on part width
                    aSpacings.Add(Distance.PointToPoint(aIntersectionPoints[0] as Point, aIntersectionPoints[1] as Point) - 2 * (LiftingHoleSpecification.REINFORCING_BAR_FROM_PLANE_OFFSET + Convert.ToDouble(sRebarSize) + LiftingHoleSpecification.REINFORCING_BAR_FIRST_LAST_SPACING));
                }

                // last spacing
                aSpacings.Add(LiftingHoleSpecification.REINFORCING_BAR_FIRST_LAST_SPACING);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Counts only single-point input items, which hold the points, and returns the one at the
        /// wanted position. Returns false and leaves the point unchanged if there are fewer points.
        /// </summary>
        private bool GetInputPointOfComponentInput(ref Point oInputPoint,ComponentInput oLiftingComponentInputs,eInputPointIndex eWantedInputPointIndex)
        {
            bool bResult = false;

            try
            {
                IEnumerator oInputEnumerator = oLiftingComponentInputs.GetEnumerator();
                int iPointCounter = 0;

                while (oInputEnumerator.MoveNext())
                {
                    InputItem oInput = oInputEnumerator.Current as InputItem;

                    if (oInput.GetInputType() == InputItem.InputTypeEnum.INPUT_1_POINT)
                    {
                        if (iPointCounter == ( int )eWantedInputPointIndex)
                        { 
                            oInputPoint = new Point(oInput.GetData() as Point);
                            bResult = true;
                            break;
                        }

                        iPointCounter++;
                    }
                }
            }
            catch
            {

            }

            return bResult;
        }

        /// <summary>
        /// Needs more than one hit. The width is the distance from the first hit to the last, and
        /// the two sides are their Z values; with fewer hits the −1 defaults stay.
        /// </summary>
        private void CalculateSidesOfTheFatherPart(ref double dWidth, ref double dPartSide1, ref double dPartSide2, Point oPointWhereToCalculate, ModelObject modelObject)
        {
            try
            {
                Part oFatherPart = modelObject as Part;

                Solid oTemporarySolid = oFatherPart.GetSolid();

                // line segment is extended far to both directions to make sure something is found
                Point oLeftPoint = new Point(oPointWhereToCalculate);
                oLeftPoint.Z -= TEN_METERS_LONG_LINE_SEGMENT;

                Point oRightPoint = new Point(oPointWhereToCalculate);
                oRightPoint.Z += TEN_METERS_LONG_LINE_SEGMENT;

                LineSegment oLineSegmentAtGivenDistance = new LineSegment(oLeftPoint, oRightPoint);

                ArrayList aIntersectionPoints = new ArrayList();
                aIntersectionPoints = oTemporarySolid.Intersect(oLineSegmentAtGivenDistance);

                // use first and last intersection points
                if (aIntersectionPoints.Count > 1)
                {
                    dWidth = Distance.PointToPoint(aIntersectionPoints[0] as Point, aIntersectionPoints[aIntersectionPoints.Count - 1] as Point);

                    dPartSide1 = (aIntersectionPoints[0] as Point).Z;
                    dPartSide2 = (aIntersectionPoints[aIntersectionPoints.Count - 1] as Point).Z;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The profile is "D" followed by the diameter text, for example D70; an empty diameter
        /// text gives just "D".
        /// </summary>
        private void SetLiftingHoleAttributes(ref Beam oLiftingHoleCutPart)
        {
            try
            {
                oLiftingHoleCutPart.Profile.ProfileString = "D" + GetLiftingHoleDiameter();
                oLiftingHoleCutPart.Material.MaterialString = ModelObjectCreator.MATERIAL_CONCRETE_UNDEFINED;
                oLiftingHoleCutPart.Position.Depth = Position.DepthEnum.MIDDLE;
                oLiftingHoleCutPart.Position.Plane = Position.PlaneEnum.MIDDLE;
                oLiftingHoleCutPart.Position.Rotation = Position.RotationEnum.FRONT;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds a pipe profile PD&lt;outer&gt;*&lt;wall&gt;; for example, a 100 hole in plastic
        /// gives PD106*3. Other pipe materials leave profile, material and name unset but still get
        /// position and class.
        /// </summary>
        private void SetLiftingHolePipeAttributes(ref Beam oLiftingHolePipeInsideCastUnit)
        {
            try
            {
                if (m_oData.oLiftingHoles.oAttributes.eLiftingHoleReinforcingPipeMaterial == eLiftingHolePipeMaterial.PLASTIC_3_MM)
                {
                    // if 70-hole, -->  thickness = 3mm ==> pipe diameter = 70 + 6 = 76

                    double dTemporaryPipeSize = Convert.ToDouble(GetLiftingHoleDiameter());
                    dTemporaryPipeSize += 2 * LIFTING_HOLE_PIPE_MATERIAL_PLASTICS_THICKNESS;

                    oLiftingHolePipeInsideCastUnit.Profile.ProfileString = PIPE_PROFILE + dTemporaryPipeSize + "*" + LIFTING_HOLE_PIPE_MATERIAL_PLASTICS_THICKNESS;

                    oLiftingHolePipeInsideCastUnit.Material.MaterialString = ModelObjectCreator.MATERIAL_PLASTICS_IN_FINNISH;
                    oLiftingHolePipeInsideCastUnit.Name = ModelObjectCreator.LIFTING_HOLE_PIPE_NAME_PLASTICS_IN_FINNISH;
                }
                else if (m_oData.oLiftingHoles.oAttributes.eLiftingHoleReinforcingPipeMaterial == eLiftingHolePipeMaterial.STEEL_5_MM)
                {
                    // if 70-hole, -> thickness = 5mm ==> pipe diameter = 70 + 10 = 80

                    double dTemporaryPipeSize = Convert.ToDouble(GetLiftingHoleDiameter());
                    dTemporaryPipeSize += 2 * LIFTING_HOLE_PIPE_MATERIAL_STEEL_THICKNESS;

                    oLiftingHolePipeInsideCastUnit.Profile.ProfileString = PIPE_PROFILE + dTemporaryPipeSize + "*" + LIFTING_HOLE_PIPE_MATERIAL_STEEL_THICKNESS;

                    oLiftingHolePipeInsideCastUnit.Material.MaterialString = ModelObjectCreator.MATERIAL_STEEL_UNDEFINED;
                    oLiftingHolePipeInsideCastUnit.Name = ModelObjectCreator.LIFTING_HOLE_PIPE_NAME_STEEL_IN_FINNISH;
                }

                oLiftingHolePipeInsideCastUnit.Position.Depth = Position.DepthEnum.MIDDLE;
                oLiftingHolePipeInsideCastUnit.Position.Plane = Position.PlaneEnum.MIDDLE;
                oLiftingHolePipeInsideCastUnit.Position.Rotation = Position.RotationEnum.FRONT;
                oLiftingHolePipeInsideCastUnit.Class = Common.CommonFunctions.ConvertIntToString(m_oData.oLiftingHoles.oAttributes.iLiftingHolePipeClass);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Diameter as text. In automatic mode it formats m_dLiftingHoleDiameter, so 70 gives "70";
        /// an unmatched setting gives an empty string.
        /// </summary>
        private string GetLiftingHoleDiameter()
        {
            string sDiameter = "";
            try
            {
                if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.AUTOMATIC)
                {
                    sDiameter = m_dLiftingHoleDiameter.ToString();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_70)
                {
                    sDiameter = LIFTING_HOLE_DIAMETER_70.ToString();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_80)
                {
                    sDiameter = LIFTING_HOLE_DIAMETER_80.ToString();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_100)
                {
                    sDiameter = LIFTING_HOLE_DIAMETER_100.ToString();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_120)
                {
                    sDiameter = LIFTING_HOLE_DIAMETER_120.ToString();
                }
                else if (m_oData.oLiftingHoles.oGeometry.eLiftingHoleDiameter == LiftingHoleGeometryData.eDiameter.DIAMETER_140)
                {
                    sDiameter = LIFTING_HOLE_DIAMETER_140.ToString();
                }
            }
            catch 
            {
            
            }

            return sDiameter;
        }

        /// <summary>
        /// The list starts with the main part of the input's assembly, followed by the secondaries
        /// and the non-steel, non-rebar sub-assemblies, recursively.
        /// </summary>
        private void GetAllPartsBelongingToInputPartOrInputCastUnit(ref ArrayList aInputParts)
        {
            try
            {
                // The main part is added first, so it is at index 0 in every list built here.
                aInputParts.Add((m_oInputs.GetInputPartOrInputCastUnitMainPart().GetAssembly()).GetMainPart());
                GetPartsCastUnitsChildren(ref aInputParts, m_oInputs.GetInputPartOrInputCastUnitMainPart());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Secondaries are added whatever their material, provided they are beams, polybeams or
        /// contour plates. Sub-assemblies are added and descended into only when their main part is
        /// neither steel nor rebar, and an empty material type shows a message and skips that
        /// sub-assembly.
        /// </summary>
        private void GetPartsCastUnitsChildren(ref ArrayList aCastUnitparts, Part oInputPart)
        {
            try
            {
                // get all secondary children
                ArrayList aSecondaries = new ArrayList();
                aSecondaries = oInputPart.GetAssembly().GetSecondaries();

                for (int i = 0; i < aSecondaries.Count; i++)
                {
                    ModelObject aTemporaryModelObject = aSecondaries[i] as ModelObject;

                    if (GetPartPartOfModelObject(aTemporaryModelObject) != null)
                    {
                        aCastUnitparts.Add(GetPartPartOfModelObject(aTemporaryModelObject));
                    }
                }

                // get all sub assemblies children
                ArrayList aSubAssemblies = new ArrayList();
                aSubAssemblies = oInputPart.GetAssembly().GetSubAssemblies();

                for (int i = 0; i < aSubAssemblies.Count; i++)
                {
                    string sTemporaryMaterialType = String.Empty;
                    Part oTemporaryMainPart = ((aSubAssemblies[i] as Assembly).GetMainPart()) as Part;

                    oTemporaryMainPart.GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sTemporaryMaterialType);

                    if (sTemporaryMaterialType == String.Empty)
                    {
                        MessageBox.Show("Unknown MATERIAL_TYPE of material " + oTemporaryMainPart.Material.MaterialString);
                    }
                    else
                    {
                        if (sTemporaryMaterialType != MATERIAL_TYPE_STEEL && sTemporaryMaterialType != MATERIAL_TYPE_REBAR)
                        {
                            aCastUnitparts.Add((aSubAssemblies[i] as Assembly).GetMainPart() as Part);
                            // The recursion reads the sub-assembly's own secondaries and nested
                            // sub-assemblies.
                            GetPartsCastUnitsChildren(ref aCastUnitparts, (aSubAssemblies[i] as Assembly).GetMainPart() as Part);
                        }
                    }
                }

            }
            catch
            {

            }
        }

        // fetch the part of the model object based on its type
        private Part GetPartPartOfModelObject(ModelObject oModelObject)
        {
            // Only Beam, PolyBeam and ContourPlate are accepted, by exact type name. Any other
            // type leaves the part null, the report call throws, and null is returned. An empty
            // material type shows an error, but the part is still returned.
            try
            {
                Part oFatherPart = null;
                if (oModelObject.GetType().Name == MODEL_OBJECT_TYPE_BEAM)
                {
                    oFatherPart = oModelObject as Beam;
                }
                else if (oModelObject.GetType().Name == MODEL_OBJECT_TYPE_POLYBEAM)
                {
                    oFatherPart = oModelObject as PolyBeam;
                }
                else if (oModelObject.GetType().Name == MODEL_OBJECT_TYPE_CONTOUR_PLATE)
                {
                    oFatherPart = oModelObject as ContourPlate;
                }

                string sTemporaryMaterialType = string.Empty;
                oFatherPart.GetReportProperty(REPORT_VALUE_MATERIAL_TYPE, ref sTemporaryMaterialType);

                if (sTemporaryMaterialType == string.Empty)
                {
                    MessageBox.Show(ModelObjectCreator.ERROR_MATERIAL_TYPE_UNKNOWN + oFatherPart.Material.MaterialString, ModelObjectCreator.ERROR);
                }

                return oFatherPart;
            }
            catch
            {
                return null;
            }
        }

        #region  CALCULATE_LIFTING_INSERT_INPUTS_2 
        /// <summary>
        /// Left part: start X plus the distance. Right part: |start X| minus the distance, which
        /// mirrors the left position about the origin; for example, start −5000 and distance 1000
        /// give lines at −4000 and 4000.
        /// </summary>
        private bool CalculateLiftingLoopPoint_DimensionFromCastUnitStart(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref Component oLiftingComponent, ref ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart)
        {
            bool bResult = true;

            try
            {
                double dCastUnitStartPointXValueInCurrentCoordinateSystem = 0;
                GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartCreatedByLiftingInserts);

                LineSegment oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment();
                double dLoopDistanceFromElementStartOrElementTop = -1;

                GetLiftingPartDistanceToElementStartOrTop(eLiftingPartCreatedByLiftingInserts, ref dLoopDistanceFromElementStartOrElementTop);

                if (bLeftLiftingPart)
                {
                    oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment(new Point(dCastUnitStartPointXValueInCurrentCoordinateSystem + dLoopDistanceFromElementStartOrElementTop, 0, 0), new Point(dCastUnitStartPointXValueInCurrentCoordinateSystem + dLoopDistanceFromElementStartOrElementTop, TEN_METERS_LONG_LINE_SEGMENT, 0));
                }
                else
                {
                    oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment(new Point(Math.Abs(dCastUnitStartPointXValueInCurrentCoordinateSystem) - dLoopDistanceFromElementStartOrElementTop, 0, 0), new Point(Math.Abs(dCastUnitStartPointXValueInCurrentCoordinateSystem) - dLoopDistanceFromElementStartOrElementTop, TEN_METERS_LONG_LINE_SEGMENT, 0));
                }

                SetPluginInputsOnTopLevelOfCastUnit(eLiftingPartCreatedByLiftingInserts, oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart, ref bResult, oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension);
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Slices every part with a plane parallel to the insertion plane's X–Y at loop depth and
        /// takes the smallest X found. For example, polygons spanning −4000 to 5800 and −4200 to
        /// 6000 give −4200. The result stays double.MaxValue when nothing is hit.
        /// </summary>
        private void GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref double dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                // create plane that is aligned with transv and vert dimension, offseted from center of element to element transv to left end
                Point oElementFrontPlaneOffsettedToLoopLevelPoint1 = new Point();
                Point oElementFrontPlaneOffsettedToLoopLevelPoint2 = new Point();
                Point oElementFrontPlaneOffsettedToLoopLevelPoint3 = new Point();
                GetElementFrontPlaneOffsettedToLoopLevel(ref oElementFrontPlaneOffsettedToLoopLevelPoint1, ref oElementFrontPlaneOffsettedToLoopLevelPoint2, ref oElementFrontPlaneOffsettedToLoopLevelPoint3, eLiftingPartCreatedByLiftingInserts);

                // intersect lines with parts
                ArrayList aPartsOfInputCastUnit = new ArrayList();
                GetAllPartsBelongingToInputPartOrInputCastUnit(ref aPartsOfInputCastUnit);

                double dTemporaryLargestValue = double.MaxValue;

                for (int i = 0; i < aPartsOfInputCastUnit.Count; i++)
                {
                    Solid oTemporarySolid = GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject).GetSolid();

                    ArrayList aIntersectionPoints = new ArrayList();
                    // Intersecting with three points returns one list per polygon cut, and only
                    // the first polygon is read.
                    aIntersectionPoints = oTemporarySolid.Intersect(oElementFrontPlaneOffsettedToLoopLevelPoint1, oElementFrontPlaneOffsettedToLoopLevelPoint2, oElementFrontPlaneOffsettedToLoopLevelPoint3);

                    if (aIntersectionPoints.Count > 0)
                    {
                        for (int j = 0; j < ( aIntersectionPoints[0] as ArrayList ).Count; j++)
                        {
                            if (( ( aIntersectionPoints[0] as ArrayList )[j] as Point ).X < dTemporaryLargestValue)
                            {
                                dTemporaryLargestValue = ( ( aIntersectionPoints[0] as ArrayList )[j] as Point ).X;
                            }
                        }
                    }
                }

                dCastUnitStartPointXValueInCurrentCoordinateSystem = dTemporaryLargestValue;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The plane passes through (0,0,z), (1000,0,z) and (0,1000,z). z is the cast unit origin's
        /// depth offset when iHorizontalLiftingLoopOffsetType is 2, minus the family's transverse
        /// offset.
        /// </summary>
        private void GetElementFrontPlaneOffsettedToLoopLevel(ref Point oElementFrontPlaneOffsettedToLoopLevelPoint1, ref Point  oElementFrontPlaneOffsettedToLoopLevelPoint2, ref Point  oElementFrontPlaneOffsettedToLoopLevelPoint3, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            try
            {
                oElementFrontPlaneOffsettedToLoopLevelPoint1 = new Point(0.0, 0.0, 0.0);

                if (m_oData.oLoops.iHorizontalLiftingLoopOffsetType == 2)
                {
                    // center line offset = 2

                    // calculate difference
                    double dDifferenceBetweenCenterOfGravityAndCenterLineDepthWise = -1;
                    CalculateDifferenceBetweenCenterOfGravityAndCenterLine(ref dDifferenceBetweenCenterOfGravityAndCenterLineDepthWise);

                    // set this difference to plane
                    oElementFrontPlaneOffsettedToLoopLevelPoint1.Z += dDifferenceBetweenCenterOfGravityAndCenterLineDepthWise;
                }

                // offset element front plane to loop transv
                if (eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.LEFT_HORIZONTAL_LOOP || eLiftingPartCreatedByLiftingInserts == eLiftingPartsCreatedByLiftingInserts.RIGHT_HORIZONTAL_LOOP)
                {
                    oElementFrontPlaneOffsettedToLoopLevelPoint1.Z -= m_oData.oLoops.dHorizontalLiftingLoopTransverseOffset;
                }
                else
                {
                    oElementFrontPlaneOffsettedToLoopLevelPoint1.Z -= m_oData.oWallEndLoops.dWallEndLiftingLoopTransverseOffset;
                }

                // inherit y-z plane front flat surface to cast unit plane
                oElementFrontPlaneOffsettedToLoopLevelPoint2 = new Point(oElementFrontPlaneOffsettedToLoopLevelPoint1);
                oElementFrontPlaneOffsettedToLoopLevelPoint2.X += ONE_METER;

                oElementFrontPlaneOffsettedToLoopLevelPoint3 = new Point(oElementFrontPlaneOffsettedToLoopLevelPoint1);
                oElementFrontPlaneOffsettedToLoopLevelPoint3.Y += ONE_METER;
            }
            catch
            {

            }
        }


        /// <summary>
        /// Z of the cast unit origin in the current plane. Because that plane's origin is the
        /// center of gravity, this is their difference in depth.
        /// </summary>
        private void CalculateDifferenceBetweenCenterOfGravityAndCenterLine(ref double dDifferenceBetweenCenterOfGravityAndCenterLineDepthWise)
        {
            try
            {
                dDifferenceBetweenCenterOfGravityAndCenterLineDepthWise = m_oInputs.GetInputPartsCastUnit().GetCoordinateSystem().Origin.Z;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same slicing as the start method but takes the largest X, and stays double.MinValue when
        /// nothing is hit. This method has no try, so an exception passes to the caller.
        /// </summary>
        private void GetCastUnitEndXCoordinateInCurrentCoordinateSystem(ref double dCastUnitEndPointXValueInCurrentCoordinateSystem, eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts)
        {
            // create plane that is aligned with transv and vert dimension, offseted from center of element to element transv to left end            
            Point oElementFrontPlaneOffsettedToLoopLevelPoint1 = new Point();
            Point oElementFrontPlaneOffsettedToLoopLevelPoint2 = new Point();
            Point oElementFrontPlaneOffsettedToLoopLevelPoint3 = new Point();
            GetElementFrontPlaneOffsettedToLoopLevel(ref oElementFrontPlaneOffsettedToLoopLevelPoint1, ref oElementFrontPlaneOffsettedToLoopLevelPoint2, ref oElementFrontPlaneOffsettedToLoopLevelPoint3, eLiftingPartCreatedByLiftingInserts);

            // intersect lines with parts
            ArrayList aPartsOfInputCastUnit = new ArrayList();
            GetAllPartsBelongingToInputPartOrInputCastUnit(ref aPartsOfInputCastUnit);

            double dTemporaryLargestValue = double.MinValue;

            for (int i = 0; i < aPartsOfInputCastUnit.Count; i++)
            {
                Solid oTemporarySolid = GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject).GetSolid();

                ArrayList aIntersectionPoints = new ArrayList();
                aIntersectionPoints = oTemporarySolid.Intersect(oElementFrontPlaneOffsettedToLoopLevelPoint1, oElementFrontPlaneOffsettedToLoopLevelPoint2, oElementFrontPlaneOffsettedToLoopLevelPoint3);

                if (aIntersectionPoints.Count > 0)
                {
                    for (int j = 0; j < (aIntersectionPoints[0] as ArrayList).Count; j++)
                    {
                        if (((aIntersectionPoints[0] as ArrayList)[j] as Point).X > dTemporaryLargestValue)
                        {
                            dTemporaryLargestValue = ((aIntersectionPoints[0] as ArrayList)[j] as Point).X;
                        }
                    }
                }
            }

            dCastUnitEndPointXValueInCurrentCoordinateSystem = dTemporaryLargestValue;
        }

        /// <summary>
        /// Left part measured from the start and right part from the end; for example, start −4000,
        /// end 6000 and distances 1000 and 1500 give lines at −3000 and 4500.
        /// </summary>
        private bool CalculateLiftingLoopPoint_DimensionFromCastUnitStartAndEnd(eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts, ref Component oLiftingComponent, ref ComponentInput oLiftingComponentInput, ref ComponentInputStorage oComponentInputForLiftingPart, bool bLeftLiftingPart)
        {
            bool bResult = true;

            try
            {
                LineSegment oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment();
                double dLoopDistanceFromElementStartOrElementTop = -1;

                GetLiftingPartDistanceToElementStartOrTop(eLiftingPartCreatedByLiftingInserts, ref dLoopDistanceFromElementStartOrElementTop);

                double dLoopDistanceFromElementEndOrElementBottom = -1;
                GetLoopDistanceToElementEndOrBottom(eLiftingPartCreatedByLiftingInserts, ref dLoopDistanceFromElementEndOrElementBottom);

                if (bLeftLiftingPart)
                {
                    double dCastUnitStartPointXValueInCurrentCoordinateSystem = 0;
                    GetCastUnitStartXCoordinateInCurrentCoordinateSystem(ref dCastUnitStartPointXValueInCurrentCoordinateSystem, eLiftingPartCreatedByLiftingInserts);

                    oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment(new Point(dCastUnitStartPointXValueInCurrentCoordinateSystem + dLoopDistanceFromElementStartOrElementTop, 0, 0), new Point(dCastUnitStartPointXValueInCurrentCoordinateSystem + dLoopDistanceFromElementStartOrElementTop, TEN_METERS_LONG_LINE_SEGMENT, 0));
                }
                else
                {
                    double dCastUnitEndPointXValueInCurrentCoordinateSystem = 0;
                    GetCastUnitEndXCoordinateInCurrentCoordinateSystem(ref dCastUnitEndPointXValueInCurrentCoordinateSystem, eLiftingPartCreatedByLiftingInserts);

                    oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension = new LineSegment(new Point(dCastUnitEndPointXValueInCurrentCoordinateSystem - dLoopDistanceFromElementEndOrElementBottom, 0, 0), new Point(dCastUnitEndPointXValueInCurrentCoordinateSystem - dLoopDistanceFromElementEndOrElementBottom, TEN_METERS_LONG_LINE_SEGMENT, 0));
                }

                SetPluginInputsOnTopLevelOfCastUnit(eLiftingPartCreatedByLiftingInserts, oLiftingComponentInput, ref oComponentInputForLiftingPart, bLeftLiftingPart, ref bResult, oLineSegmentAtLoopInformationDirectedTowardsInputPartCenterInXDimension);
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }
        #endregion

        /// <summary>
        /// Wall-end counterpart of CreateHorizontalLiftingTools, using the plane from
        /// CreateCoordinateSystemForInsertingVerticalLiftingParts. The smart defaults are computed
        /// after that plane is set, so they measure the element along its wall-end X.
        /// </summary>
        private void CreateLiftingPartsInElementEnd(List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // crete coordinate system for inserting vertical parts
                CoordinateSystem oVerticalLiftingPartInsertionCoordinateSystem = new CoordinateSystem();
                CreateCoordinateSystemForInsertingVerticalLiftingParts(ref oVerticalLiftingPartInsertionCoordinateSystem);
                TransformationPlane oVerticalLiftingPartInsertionTransformationPlane = new TransformationPlane(oVerticalLiftingPartInsertionCoordinateSystem);
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oVerticalLiftingPartInsertionTransformationPlane);

                CalculateSmartDefaultValuesForPositioningVerticalLiftingLoops();


                // loop 1
                bool bLeftLiftingPart = true;
                // The higher loop is computed as the left part and the lower loop as the right
                // part, which sets the side of each probe line.
                ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts = eLiftingPartsCreatedByLiftingInserts.END_LOOP_HIGHER;
                Component oLiftingLoopComponent1 = new Component();
                CalculateLiftingInsert(ref oLiftingLoopComponent1, bLeftLiftingPart, eLiftingPartCreatedByLiftingInserts, lInsertedComponents);

                // loop 2
                bLeftLiftingPart = false;
                ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts2 = eLiftingPartsCreatedByLiftingInserts.END_LOOP_LOWER;
                Component oLiftingLoopComponent2 = new Component();
                CalculateLiftingInsert(ref oLiftingLoopComponent2, bLeftLiftingPart, eLiftingPartCreatedByLiftingInserts2, lInsertedComponents);

                if (CheckIfSelectedLiftingComponentHasPercentOfElementWeightAttribute(eLiftingPartCreatedByLiftingInserts))
                {
                    CalculateAndSetLiftingLoopPercentOfElementWeight(ref oLiftingLoopComponent1, eLiftingPartCreatedByLiftingInserts, ref oLiftingLoopComponent2, eLiftingPartCreatedByLiftingInserts2);
                }

                if (!CheckIfLoopIsCustomComponent(eLiftingPartCreatedByLiftingInserts))
                {
                    oLiftingLoopComponent1.Insert();
                    oLiftingLoopComponent2.Insert();
                }
            }
            catch
            {

            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);
        }

        /// <summary>
        /// The origin is the center of gravity, moved to the center line for offset type 2 except
        /// for the two two-shell loop types. X is part −Y, and Y is part X, or −X at the START end,
        /// so the probe lines along local Y run toward the chosen end.
        /// </summary>
        private void CreateCoordinateSystemForInsertingVerticalLiftingParts(ref CoordinateSystem oVerticalLiftingPartInsertionCoordinateSystem)
        {
            try
            {
                Point oVerticalLiftingPartCoordinateSystemOrigin = new Point();
                m_oInputs.GetInputPartsCastUnitsCenterOfGravity(ref oVerticalLiftingPartCoordinateSystemOrigin);

                if (m_oData.oWallEndLoops.iWallEndLiftingLoopOffsetType == 2 && m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType != WallEndLoopData.eWallEndLiftingLoopComponenTypes.PEIKKO_PNLF_LOOP && m_oData.oWallEndLoops.eWallEndLiftingLoopComponenType != WallEndLoopData.eWallEndLiftingLoopComponenTypes.PINTOS_SC_LOOP)
                    MovePointToPartCenterLine(ref oVerticalLiftingPartCoordinateSystemOrigin, m_oInputs.GetInputPartsCastUnitMainPart());

                Vector oVerticalLiftingPartCoordinateSystemYAxis = new Vector();
                GetYAxisForVerticalLiftingPartsInsertionCoordinateSystem(ref oVerticalLiftingPartCoordinateSystemYAxis);

                // vertical coordinate system is not quite the same as horizontal..                
                oVerticalLiftingPartInsertionCoordinateSystem = new CoordinateSystem(oVerticalLiftingPartCoordinateSystemOrigin, m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY * ( -1 ), oVerticalLiftingPartCoordinateSystemYAxis);
            }
            catch
            {

            }
        }

        private void GetYAxisForVerticalLiftingPartsInsertionCoordinateSystem(ref Vector VerticalInsertionCoordinateSystemYAxis)
        {
           try
            {
                VerticalInsertionCoordinateSystemYAxis = new Vector(m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX);

                if (m_oData.oWallEndLoops.eWallLiftingPartPosition == WallEndLoopData.eWallEndLiftingPartPosition.START)
                {
                    VerticalInsertionCoordinateSystemYAxis = VerticalInsertionCoordinateSystemYAxis * ( -1 );
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// True only for the LIFTING_ANCHOR vertical type.
        /// </summary>
        private bool CheckIfLiftingAnchorShouldBeCreated()
        {
            bool bLiftingAnchorShouldBeCreated = false;
            try
            {
                // Anchor and lifting hole come from the same vertical-type setting, so a run makes
                // at most one of them.
                if (m_oData.oLoops.eVerticalLiftingType == LoopData.eVerticalLiftingTypes.LIFTING_ANCHOR)
                {
                    bLiftingAnchorShouldBeCreated = true;
                }
            }
            catch
            {
            
            }

            return bLiftingAnchorShouldBeCreated;
        }

        /// <summary>
        /// Anchor points are computed in a plane with its origin at the center of gravity and the
        /// main part's axes, then converted into the insertion plane during insertion. The anchor
        /// is added to the cast unit only when insertion reports success.
        /// </summary>
        private void CreateLiftingAnchor(List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents)
        {
            TransformationPlane oOriginalPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // create coordinate system to calculate lifting anchorpoints
                CoordinateSystem oLiftingAnchorPointCalculationCoordinateSystem = new CoordinateSystem();
                GetCoordinateSystemForCalculatingLftingAnchorPoints(ref oLiftingAnchorPointCalculationCoordinateSystem);

                TransformationPlane oLiftingAnchorPointCalculationTransformationPlane = new TransformationPlane(oLiftingAnchorPointCalculationCoordinateSystem);
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oLiftingAnchorPointCalculationTransformationPlane);

                // create new component
                Component oLiftingAnchor = new Component();
                // The anchor is always a custom component, with the user-given name and Number −1.
                SetLiftingAnchorComponentNumberAndName(oLiftingAnchor);

                // calculate anchor points                
                Point oLiftingAnchorInputPoint1 = new Point();
                Point oLiftingAnchorInputPoint2 = new Point();
                CalculateLiftingAnchorPoints(ref oLiftingAnchorInputPoint1, ref oLiftingAnchorInputPoint2);

                if (InsertLiftingAnchorInLifitingAnchorInsertionCoordinateSystem(lInsertedComponents, oLiftingAnchor, oLiftingAnchorInputPoint1, oLiftingAnchorInputPoint2))
                {
                    AddLiftingAnchorToInputCastUnit(oLiftingAnchor);
                }
            }
            catch
            {

            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalPlane);
        }

        /// <summary>
        /// Offset types 2 and 3 move the origin to the center line; 0 and 1 keep the center of
        /// gravity.
        /// </summary>
        private void GetCoordinateSystemForCalculatingLftingAnchorPoints(ref CoordinateSystem oLiftingAnchorPointCalculationCoordinateSystem)
        {
            try
            {
                Point oLiftingAnchorCoordinateSystemOrigin = new Point();
                m_oInputs.GetInputPartsCastUnitsCenterOfGravity(ref oLiftingAnchorCoordinateSystemOrigin);

                if (m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 2 || m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 3)
                {
                    // move coordinate system origin to center line
                    MovePointToPartCenterLine(ref oLiftingAnchorCoordinateSystemOrigin, m_oInputs.GetInputPartsCastUnitMainPart());
                }

                oLiftingAnchorPointCalculationCoordinateSystem = new CoordinateSystem(oLiftingAnchorCoordinateSystemOrigin, m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisX, m_oInputs.GetInputPartsCastUnitMainPart().GetCoordinateSystem().AxisY);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Converts the point into the part's coordinate system, zeroes Z for contour plates or Y
        /// and Z for other parts, and converts it back. This projects the point onto the part's
        /// reference line; for example, (2500, 120, −40) in part coordinates becomes (2500, 0, 0).
        /// The caller's plane is restored.
        /// </summary>
        private void MovePointToPartCenterLine(ref Point oLiftingAnchorCoordinateSystemOrigin, Part oPart)
        {
            TransformationPlane oOriginalWorkPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // get input parts (current) work plane
                TransformationPlane oCOriginalWorkPlane = new TransformationPlane();
                oCOriginalWorkPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

                // set work plane to part coordinate system
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(oPart.GetCoordinateSystem()));

                // get part coordinate system work plane
                TransformationPlane oPartCordinateSystemWorkPlane = new TransformationPlane();
                oPartCordinateSystemWorkPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

                Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorCoordinateSystemOrigin, m_oModel, oCOriginalWorkPlane, oPartCordinateSystemWorkPlane);

                // set values in depth and height dimension to zero, assume all points are in ( x, 0, 0 ) location in input parts coordinate system
                if (oPart.GetType() == typeof(ContourPlate))
                {
                    oLiftingAnchorCoordinateSystemOrigin.Z = 0;
                }
                else
                {
                    oLiftingAnchorCoordinateSystemOrigin.Y = 0;
                    oLiftingAnchorCoordinateSystemOrigin.Z = 0;
                }

                // return to original work plane
                Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorCoordinateSystemOrigin, m_oModel, oPartCordinateSystemWorkPlane, oCOriginalWorkPlane);
            }
            catch
            {

            }

            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalWorkPlane);
        }

        private void SetLiftingAnchorComponentNumberAndName(Component oLiftingAnchor)
        {
            try
            {
                oLiftingAnchor.Name = m_oData.oLiftingAnchor.sLiftingAnchorCustomComponentName;
                oLiftingAnchor.Number = DEFAULT_INTEGER_VALUE;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The first point is the farthest +X hit of the cast unit from the origin, shifted by the
        /// user offsets. The second point lies 100 from it along Z for offset types 0 and 2, or
        /// along Y for types 1 and 3, giving the anchor its direction.
        /// </summary>
        private void CalculateLiftingAnchorPoints(ref Point oLiftingAnchorInputPoint1, ref Point oLiftingAnchorInputPoint2)
        {
            try
            {
                // calculate cast unit parts intersection points with x-dimension
                Point oLiftingAnchorFirstInputPoint = new Point();
                CalculateLiftingAnchorFirstPoint(ref oLiftingAnchorFirstInputPoint);

                // PERFORM USER INPUTS
                OffsetLiftingAnchorInputPoint(ref oLiftingAnchorFirstInputPoint);

                Point oLiftingAnchorSecondInputPoint = new Point(oLiftingAnchorFirstInputPoint);
                if (m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 0 || m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 2)
                {
                    oLiftingAnchorSecondInputPoint.Z += LIFTING_HOLE_DIAMETER_100;
                }
                else if (m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 1 || m_oData.oLiftingAnchor.iLiftingAnchorOffsetType == 3)
                {
                    oLiftingAnchorSecondInputPoint.Y += LIFTING_HOLE_DIAMETER_100;
                }

                // point back to lifting anchor CS method
                oLiftingAnchorInputPoint1 = oLiftingAnchorFirstInputPoint;
                oLiftingAnchorInputPoint2 = oLiftingAnchorSecondInputPoint;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Probes from the origin to X = 20000; the largest X across all parts' hits is the element
        /// end in +X. With no hits the point sits at double.MinValue.
        /// </summary>
        private void CalculateLiftingAnchorFirstPoint(ref Point oLiftingAnchorFirstInputPoint)
        {
            try
            {
                LineSegment oTemporaryLineSegmentToIntersectCastUnitParts = new LineSegment(new Point(0, 0, 0), new Point(20000, 0, 0));

                // calculate all cast unit intersections points
                ArrayList aPartsOfInputCastUnit = new ArrayList();
                GetAllPartsBelongingToInputPartOrInputCastUnit(ref aPartsOfInputCastUnit);

                double dTemporaryLargestValue = double.MinValue;
                ArrayList aIntersectionPoints = new ArrayList();

                for (int i = 0; i < aPartsOfInputCastUnit.Count; i++)
                {
                    aIntersectionPoints.Clear();

                    aIntersectionPoints = GetPartPartOfModelObject(aPartsOfInputCastUnit[i] as ModelObject).GetSolid().Intersect(oTemporaryLineSegmentToIntersectCastUnitParts);

                    if (aIntersectionPoints.Count > 0)
                    {
                        double dTemporaryTemporaryLargestValue = double.MinValue;
                        GetLargestXValueFromArrayListOfPoints(aIntersectionPoints, ref dTemporaryTemporaryLargestValue);

                        if (dTemporaryTemporaryLargestValue > dTemporaryLargestValue)
                        {
                            dTemporaryLargestValue = dTemporaryTemporaryLargestValue;
                        }
                    }
                }

                oLiftingAnchorFirstInputPoint = new Point(dTemporaryLargestValue, 0, 0);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Leaves the value as passed when the list is empty.
        /// </summary>
        private void GetLargestXValueFromArrayListOfPoints(ArrayList aIntersectionPoints, ref double dTemporaryLargestValue)
        {
            try
            {
                if (aIntersectionPoints.Count > 0)
                {
                    dTemporaryLargestValue = ( aIntersectionPoints[0] as Point ).X;

                    for (int i = 1; i < aIntersectionPoints.Count; i++)
                    {
                        if (dTemporaryLargestValue < ( aIntersectionPoints[i] as Point ).X)
                        {
                            dTemporaryLargestValue = ( aIntersectionPoints[i] as Point ).X;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// X moves out of the element, Y moves up, and Z moves by the negated depth offset; for
        /// example, offsets 50, 200 and 30 move (6000,0,0) to (6050,200,−30).
        /// </summary>
        private void OffsetLiftingAnchorInputPoint(ref Point oLiftingAnchorFirstInputPoint)
        {
            try
            {
                oLiftingAnchorFirstInputPoint.X += m_oData.oLiftingAnchor.dLiftingAnchorAsCustomComponentOffsetOutOfElement;
                oLiftingAnchorFirstInputPoint.Y += m_oData.oLiftingAnchor.dLiftingAnchorVerticalOffset;
                oLiftingAnchorFirstInputPoint.Z -= m_oData.oLiftingAnchor.dLiftingAnchorDepthWiseOffset;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Converts both points into a plane whose Z is the current X. It then either reselects the
        /// tagged anchor and updates its input and attributes, or loads the attribute file, tags
        /// the anchor and inserts it as new. Returns true once Insert has been called in either
        /// branch, and restores the caller's plane.
        /// </summary>
        private bool InsertLiftingAnchorInLifitingAnchorInsertionCoordinateSystem(List<tInfoOfComponentsInsertedWithLiftingInsert> lInsertedComponents, Component oLiftingAnchor, Point oLiftingAnchorInputPoint1, Point oLiftingAnchorInputPoint2)
        {
            bool bResult = false;

            TransformationPlane oOriginalWorkPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            try
            {
                // move into the lifting anchor insertion work plane
                TransformationPlane oLiftingAnchorInsertionTransformationPlane = new TransformationPlane();
                MoveIntoLiftingAnchorInsertionCoordinateSystem(ref oLiftingAnchorInsertionTransformationPlane);

                ModelObjectCreator.eLiftingPartsCreatedByLiftingInserts eLiftingPartCreatedByLiftingInserts = eLiftingPartsCreatedByLiftingInserts.LIFTING_ANCHOR;

                // The anchor is found by role together with its configured component name, so
                // changing that name in the settings creates a new anchor.
                if (CheckIfComponentIsFoundFromList(eLiftingPartCreatedByLiftingInserts, m_oData.oLiftingAnchor.sLiftingAnchorCustomComponentName, lInsertedComponents) == true)
                {
                    // has been created, re-select for editing
                    oLiftingAnchor.Identifier.ID = GetIDBasedOnComponentName(eLiftingPartsCreatedByLiftingInserts.LIFTING_ANCHOR, lInsertedComponents);
                    oLiftingAnchor.Select();

                    // convert input point from current transformation plane to cordinate system for calculating lifting anchor points
                    Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorInputPoint1, m_oModel, oOriginalWorkPlane, oLiftingAnchorInsertionTransformationPlane);
                    Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorInputPoint2, m_oModel, oOriginalWorkPlane, oLiftingAnchorInsertionTransformationPlane);

                    // set component input
                    ComponentInput oTemporaryComponentInput = new ComponentInput();
                    oTemporaryComponentInput.AddOneInputPosition(oLiftingAnchorInputPoint1);
                    oTemporaryComponentInput.AddOneInputPosition(oLiftingAnchorInputPoint2);
                    oLiftingAnchor.SetComponentInput(oTemporaryComponentInput);

                    // reset attributes based on attribute file
                    ReSetAllLoopAttributes(ref oLiftingAnchor);

                    oLiftingAnchor.Insert();

                    // set result
                    bResult = true;
                }
                else
                {
                    // convert input point from current transformation plane to coordinate system for calculating lifting anchor points
                    Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorInputPoint1, m_oModel, oOriginalWorkPlane, oLiftingAnchorInsertionTransformationPlane);
                    Common.CommonFunctions.ConvertFromTo(ref oLiftingAnchorInputPoint2, m_oModel, oOriginalWorkPlane, oLiftingAnchorInsertionTransformationPlane);

                    // set attribute file and component type id
                    oLiftingAnchor.LoadAttributesFromFile(m_oData.oLiftingAnchor.sLiftingAnchorAttributeFile);
                    oLiftingAnchor.SetAttribute(COMPONENT_CREATED_BY_LIFTING_INSERTS_IDENTIFY_ATTRIBUTE, LIFTING_ANCHOR_IDENTIFY_NAME);

                    // set component input
                    ComponentInput oTemporaryComponentInput = new ComponentInput();
                    oTemporaryComponentInput.AddOneInputPosition(oLiftingAnchorInputPoint1);
                    oTemporaryComponentInput.AddOneInputPosition(oLiftingAnchorInputPoint2);
                    oLiftingAnchor.SetComponentInput(oTemporaryComponentInput);

                    // insert
                    oLiftingAnchor.Insert();

                    // set result
                    bResult = true;
                }
            }
            catch
            {

            }

            // apply original ws
            m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(oOriginalWorkPlane);

            return bResult;
        }

        /// <summary>
        /// Frame relative to the current plane: X along the current −Z and Y along the current Y,
        /// so Z = X × Y is the current +X, pointing out of the element end. The plane is read back
        /// so it can serve as the conversion target.
        /// </summary>
        private void MoveIntoLiftingAnchorInsertionCoordinateSystem(ref TransformationPlane oLiftingAnchorInsertionTransformationPlane)
        {
            try
            {
                CoordinateSystem oLiftingAnchorInsertionCoordinateSystem = new CoordinateSystem(new Point(0, 0, 0), new Vector(0, 0, -1 * ONE_METER), new Vector(0, ONE_METER, 0));
                m_oModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(oLiftingAnchorInsertionCoordinateSystem));

                oLiftingAnchorInsertionTransformationPlane = m_oModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Adds the inserted anchor to the input part's cast unit and saves the assembly.
        /// </summary>
        private void AddLiftingAnchorToInputCastUnit(Component oLiftingAnchor)
        {
            try
            {
                Assembly oCurrentCastUnit = m_oInputs.GetInputPartsCastUnit();
                oCurrentCastUnit.Add(oLiftingAnchor);
                oCurrentCastUnit.Modify();
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Delegates to CenterOfGravity with the cast unit and the center-of-gravity settings; any
        /// failure is swallowed and insertion continues.
        /// </summary>
        private void MarkCenterOfGravity()
        {
            try
            {
                CenterOfGravity oCenterOfGravity = new CenterOfGravity(m_oInputs.GetInputPartsCastUnit(), m_oData.oCenterOfGravity);
                oCenterOfGravity.MarkCenterOfGravity();
            }
            catch
            {
            
            }
        }

        #endregion
    }
}

/*
 * Places lifting inserts on one picked precast part by passing the plug-in's attribute values to
 * ModelObjectCreator. The Tekla Structures plug-in framework fills StructuresData from the
 * attributes named in its StructuresField tags and hands it to the constructor. DefineInput asks
 * for one part and keeps only its identifier. Run selects that part again and copies every
 * StructuresData field into a new ModelObjectCreatorData, using PluginBase.IsDefaultValue to spot
 * fields left blank; it initialises a ModelObjectCreator and inserts objects only when that holder
 * reports itself initialised. Exceptions in DefineInput and Run are written to the debug output
 * and end in an empty input list or a false result.
 */
#region usings
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

using LiftingInserts_BL_Namespace;
#endregion usings

namespace LiftingInserts
{
    /// <summary>
    /// The plug-in's attributes, one per value of ModelObjectCreatorData. Enumerations are given by
    /// their integer values.
    /// </summary>
    public class StructuresData
    {
        #region loops
        /// <summary>
        /// Each field is filled from the attribute whose name is the StructuresField string, so
        /// changing that string cuts the field off from saved attribute sets. A field left blank
        /// keeps the framework's default value, which IsDefaultValue recognises in
        /// FillModelObjectCreatorData.
        /// </summary>
        [StructuresField("eLiftingPartPosition")] public int eLiftingPartPosition;
        [StructuresField("iLoopDimensionType")] public int iLoopDimensionType;
        [StructuresField("dLoopDistanceFromCenterOfGravity")] public double dLoopDistanceFromCenterOfGravity;
        [StructuresField("dLoopDistanceFromStartOfElement")] public double dLoopDistanceFromStartOfElement;
        [StructuresField("dLoopDistanceFromEndOfElement")] public double dLoopDistanceFromEndOfElement;
        [StructuresField("iHorizontalLiftingLoopOffsetType")] public int iHorizontalLiftingLoopOffsetType;
        [StructuresField("dHorizontalLiftingLoopTransverseOffset")] public double dHorizontalLiftingLoopTransverseOffset;
        [StructuresField("eVerticalLiftingType")] public int eVerticalLiftingType;
        [StructuresField("eHorizontalLiftingLoopComponenType")] public int eHorizontalLiftingLoopComponenType;
        [StructuresField("sHorizontalLiftingLoopStandardFile")] public string sHorizontalLiftingLoopStandardFile;
        [StructuresField("eLiftingLoopCreationType")] public int eLiftingLoopCreationType;
        [StructuresField("dHorizontalLoopAsCustomComponentOffsetOutsideOfElement")] public double dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
        [StructuresField("sHorizontalLiftingLoopCustomComponentName")] public string sHorizontalLiftingLoopCustomComponentName;
        [StructuresField("iInnerShellClass")] public int iInnerShellClass;
        #endregion loops

        #region wall end loops
        /// <summary>
        /// The wall-end loops keep their own copies of the loop settings, and they are copied into
        /// WallEndLoopData by the same rules as the loops above.
        /// </summary>
        [StructuresField("eWallLiftingPartPosition")] public int eWallLiftingPartPosition;
        [StructuresField("iWallLoopDimensionType")] public int iWallLoopDimensionType;
        [StructuresField("dWallLoopDistanceFromCenterOfGravity")] public double dWallLoopDistanceFromCenterOfGravity;
        [StructuresField("dWallLoopDistanceFromStartOfElement")] public double dWallLoopDistanceFromStartOfElement;
        [StructuresField("dWallLoopDistanceFromEndOfElement")] public double dWallLoopDistanceFromEndOfElement;
        [StructuresField("iWallEndLiftingLoopOffsetType")] public int iWallEndLiftingLoopOffsetType;
        [StructuresField("dWallEndLiftingLoopTransverseOffset")] public double dWallEndLiftingLoopTransverseOffset;
        [StructuresField("eWallEndLiftingLoopComponenType")] public int eWallEndLiftingLoopComponenType;
        [StructuresField("sWallEndLiftingLoopStandardFile")] public string sWallEndLiftingLoopStandardFile;
        [StructuresField("eWallEndLiftingLoopCreationType")] public int eWallEndLiftingLoopCreationType;
        [StructuresField("sWallEndLiftingLoopCustomComponentName")] public string sWallEndLiftingLoopCustomComponentName;
        [StructuresField("dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement")] public double dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
        [StructuresField("dRotateWeightFactor")] public double dRotateWeightFactor;
        #endregion wall end loops

        #region lifting hole
        [StructuresField("iCreateLiftingHoleReinforcing")] public int iCreateLiftingHoleReinforcing;
        [StructuresField("dLiftingHoleOffsetFromLoopCenterLongitudinalDimension")] public double dLiftingHoleOffsetFromLoopCenterLongitudinalDimension;
        [StructuresField("dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection")] public double dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection;
        [StructuresField("eLiftingHoleOffsetType")] public int eLiftingHoleOffsetType;
        /// <summary>
        /// An index into the diameter table in SetLiftingHoleDiameter, where 2 gives 70 and 6 gives
        /// 140; any value outside 0 to 6 stores the enumeration but sets no diameter.
        /// </summary>
        [StructuresField("eLiftingHoleDiameter")] public int eLiftingHoleDiameter;
        [StructuresField("eLiftingStudMaterial")] public int eLiftingStudMaterial;
        [StructuresField("eLiftingHoleReinforcingPipeMaterial")] public int eLiftingHoleReinforcingPipeMaterial;
        [StructuresField("iLiftingHolePipeClass")] public int iLiftingHolePipeClass;
        #endregion lifting hole

        #region lifting anchor
        [StructuresField("iLiftingAnchorOffsetType")] public int iLiftingAnchorOffsetType;
        [StructuresField("sLiftingAnchorCustomComponentName")] public string sLiftingAnchorCustomComponentName;
        [StructuresField("sLiftingAnchorAttributeFile")] public string sLiftingAnchorAttributeFile;
        [StructuresField("eLiftingAnchorCreationType")] public int eLiftingAnchorCreationType;
        [StructuresField("dLiftingAnchorAsCustomComponentOffsetOutOfElement")] public double dLiftingAnchorAsCustomComponentOffsetOutOfElement;
        [StructuresField("dLiftingAnchorDepthWiseOffset")] public double dLiftingAnchorDepthWiseOffset;
        [StructuresField("dLiftingAnchorVerticalOffset")] public double dLiftingAnchorVerticalOffset;
        #endregion lifting anchor

        #region center of gravity
        [StructuresField("iMarkCenterOfGravity")] public int iMarkCenterOfGravity;
        [StructuresField("dCenteOfGravitySymbolSize")] public double dCenteOfGravitySymbolSize;
        [StructuresField("sCenterOfGravityPartPrefx")] public string sCenterOfGravityPartPrefx;
        [StructuresField("iCenterOfGravityPartStartNumber")] public int iCenterOfGravityPartStartNumber;
        [StructuresField("sCenterOfGravityPartName")] public string sCenterOfGravityPartName;
        #endregion center of gravity

        #region stirrup attributes
        [StructuresField("sStirrupGrade")] public string sStirrupGrade;
        [StructuresField("sStirrupName")] public string sStirrupName;
        [StructuresField("sStirrupPrefix")] public string sStirrupPrefix;
        [StructuresField("iStirrupStartNumber")] public int iStirrupStartNumber;
        [StructuresField("iStirrupClass")] public int iStirrupClass;
        #endregion stirrup attributes
    }

    /// <summary>
    /// The plug-in's name in Tekla Structures; a component of this name runs this class.
    /// </summary>
    [Plugin("LiftingInserts")]
    public class LiftingInsertsPlugin : PluginBase
    {
        #region Declarations
        private const string PICK_THE_PRECAST_ELEMENT = "Pick the precast element";

        private Model m_oModel;
        private StructuresData m_oData;
        #endregion

        /// <summary>
        /// The framework builds StructuresData from the current attribute values and passes it in
        /// here; the model connection opened here is the one Run selects the input part from.
        /// </summary>
        public LiftingInsertsPlugin(StructuresData oData)
        {
            m_oModel = new Model();
            m_oData = oData;
        }

        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> lInputs = new List<InputDefinition>();
            // A cancelled or failed pick throws. The exception is only logged, and the list is
            // returned empty.
            try
            {
                Picker oPicker = new Picker();
                ModelObject oPickedPart = oPicker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART, PICK_THE_PRECAST_ELEMENT);
                // Only the identifier is stored. Run receives it back and selects the part from
                // the model again.
                lInputs.Add(new InputDefinition(oPickedPart.Identifier));
            }
            catch (Exception eX)
            {
                Debug.WriteLine("LiftingInsertsPlugin.DefineInput: " + eX.Message);
            }
            return lInputs;
        }

        /// <summary>
        /// Refuses to run while a required attribute is left blank; the plug-in's own component ID
        /// lets ModelObjectCreator find the nested components of an earlier run.
        /// </summary>
        public override bool Run(List<InputDefinition> Input)
        {
            // Stays false unless the creator both initialises and inserts without an exception.
            bool bResult = false;
            try
            {
                // Input holds the single identifier from DefineInput. An empty list makes Input[0]
                // throw, and the catch below turns that into a false result.
                Inputs oInputs = new Inputs();
                oInputs.InputPartAsModelObject = m_oModel.SelectModelObject(Input[0].GetInput() as Identifier);

                ModelObjectCreatorData oModelObjectCreatorData = new ModelObjectCreatorData();
                // The holder must be filled before IsInitialized is asked, because that check
                // looks at the values copied in here.
                FillModelObjectCreatorData(oModelObjectCreatorData);

                if (oModelObjectCreatorData.IsInitialized())
                {
                    ModelObjectCreator oModelObjectCreator = new ModelObjectCreator();
                    // Because of the &&, a failed Initialize skips InsertModelObjects, so nothing
                    // is inserted from a creator that is only partly set up. Identifier.ID is this
                    // plug-in component's own ID.
                    bResult = oModelObjectCreator.Initialize(oModelObjectCreatorData, oInputs, Identifier.ID) && oModelObjectCreator.InsertModelObjects();
                }
            }
            catch (Exception eX)
            {
                // Debug.WriteLine is compiled only into debug builds. In a release build an
                // exception leaves no trace, and Run just returns false.
                Debug.WriteLine("LiftingInsertsPlugin.Run: " + eX.Message + "\n" + eX.StackTrace);
            }
            return bResult;
        }

        #region fill data
        /// <summary>
        /// A blank field keeps the holder's "not set" value, except where a default is named: blank
        /// loop distances are calculated at run time, a blank longitudinal hole offset is "not
        /// specified", and blank stirrup values come from LiftingHoleSpecification.
        /// </summary>
        private void FillModelObjectCreatorData(ModelObjectCreatorData oData)
        {
            LoopData oLoops = oData.oLoops;
            // Enumeration fields are cast straight from the integer. A C# cast does not check the
            // range, so an integer with no matching member is passed on unchanged.
            if (!IsDefaultValue(m_oData.eLiftingPartPosition)) oLoops.eLiftingPartPosition = (LoopData.eLiftingPartPositionEnum)m_oData.eLiftingPartPosition;
            if (!IsDefaultValue(m_oData.iLoopDimensionType)) oLoops.iLoopDimensionType = m_oData.iLoopDimensionType;
            // The three distances are assigned in every case and never keep the holder's own
            // initial value. For example, 1500 stays 1500, and a blank field becomes the marker
            // that ModelObjectCreator replaces at run time.
            oLoops.dLoopDistanceFromCenterOfGravity = GetDistanceOrRuntimeDefault(m_oData.dLoopDistanceFromCenterOfGravity);
            oLoops.dLoopDistanceFromStartOfElement = GetDistanceOrRuntimeDefault(m_oData.dLoopDistanceFromStartOfElement);
            oLoops.dLoopDistanceFromEndOfElement = GetDistanceOrRuntimeDefault(m_oData.dLoopDistanceFromEndOfElement);
            if (!IsDefaultValue(m_oData.iHorizontalLiftingLoopOffsetType)) oLoops.iHorizontalLiftingLoopOffsetType = m_oData.iHorizontalLiftingLoopOffsetType;
            if (!IsDefaultValue(m_oData.dHorizontalLiftingLoopTransverseOffset)) oLoops.dHorizontalLiftingLoopTransverseOffset = m_oData.dHorizontalLiftingLoopTransverseOffset;
            if (!IsDefaultValue(m_oData.eVerticalLiftingType)) oLoops.eVerticalLiftingType = (LoopData.eVerticalLiftingTypes)m_oData.eVerticalLiftingType;
            if (!IsDefaultValue(m_oData.eHorizontalLiftingLoopComponenType)) oLoops.eHorizontalLiftingLoopComponenType = (LoopData.eHorizontalLiftingLoopComponenTypes)m_oData.eHorizontalLiftingLoopComponenType;
            if (!IsDefaultValue(m_oData.sHorizontalLiftingLoopStandardFile)) oLoops.sHorizontalLiftingLoopStandardFile = m_oData.sHorizontalLiftingLoopStandardFile;
            if (!IsDefaultValue(m_oData.eLiftingLoopCreationType)) oLoops.eLiftingLoopCreationType = (eLiftingInsertCreationTypes)m_oData.eLiftingLoopCreationType;
            if (!IsDefaultValue(m_oData.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement)) oLoops.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement = m_oData.dHorizontalLoopAsCustomComponentOffsetOutsideOfElement;
            if (!IsDefaultValue(m_oData.sHorizontalLiftingLoopCustomComponentName)) oLoops.sHorizontalLiftingLoopCustomComponentName = m_oData.sHorizontalLiftingLoopCustomComponentName;
            if (!IsDefaultValue(m_oData.iInnerShellClass)) oLoops.iInnerShellClass = m_oData.iInnerShellClass;

            // The wall-end group follows the loop pattern above, including the three distances
            // that are always assigned.
            WallEndLoopData oWallEndLoops = oData.oWallEndLoops;
            if (!IsDefaultValue(m_oData.eWallLiftingPartPosition)) oWallEndLoops.eWallLiftingPartPosition = (WallEndLoopData.eWallEndLiftingPartPosition)m_oData.eWallLiftingPartPosition;
            if (!IsDefaultValue(m_oData.iWallLoopDimensionType)) oWallEndLoops.iWallLoopDimensionType = m_oData.iWallLoopDimensionType;
            oWallEndLoops.dWallLoopDistanceFromCenterOfGravity = GetDistanceOrRuntimeDefault(m_oData.dWallLoopDistanceFromCenterOfGravity);
            oWallEndLoops.dWallLoopDistanceFromStartOfElement = GetDistanceOrRuntimeDefault(m_oData.dWallLoopDistanceFromStartOfElement);
            oWallEndLoops.dWallLoopDistanceFromEndOfElement = GetDistanceOrRuntimeDefault(m_oData.dWallLoopDistanceFromEndOfElement);
            if (!IsDefaultValue(m_oData.iWallEndLiftingLoopOffsetType)) oWallEndLoops.iWallEndLiftingLoopOffsetType = m_oData.iWallEndLiftingLoopOffsetType;
            if (!IsDefaultValue(m_oData.dWallEndLiftingLoopTransverseOffset)) oWallEndLoops.dWallEndLiftingLoopTransverseOffset = m_oData.dWallEndLiftingLoopTransverseOffset;
            if (!IsDefaultValue(m_oData.eWallEndLiftingLoopComponenType)) oWallEndLoops.eWallEndLiftingLoopComponenType = (WallEndLoopData.eWallEndLiftingLoopComponenTypes)m_oData.eWallEndLiftingLoopComponenType;
            if (!IsDefaultValue(m_oData.sWallEndLiftingLoopStandardFile)) oWallEndLoops.WallEndLiftingLoopStandardFile = m_oData.sWallEndLiftingLoopStandardFile;
            if (!IsDefaultValue(m_oData.eWallEndLiftingLoopCreationType)) oWallEndLoops.eWallEndLiftingLoopCreationType = (eLiftingInsertCreationTypes)m_oData.eWallEndLiftingLoopCreationType;
            if (!IsDefaultValue(m_oData.sWallEndLiftingLoopCustomComponentName)) oWallEndLoops.sWallEndLiftingLoopCustomComponentName = m_oData.sWallEndLiftingLoopCustomComponentName;
            if (!IsDefaultValue(m_oData.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement)) oWallEndLoops.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement = m_oData.dWallEndLiftingLoopAsCustomComponentOffsetOutsideOfElement;
            if (!IsDefaultValue(m_oData.dRotateWeightFactor)) oWallEndLoops.dRotateWeightFactor = m_oData.dRotateWeightFactor;

            LiftingHoleData oLiftingHoles = oData.oLiftingHoles;
            if (!IsDefaultValue(m_oData.iCreateLiftingHoleReinforcing)) oLiftingHoles.CreateLiftingHoleReinforcing = (Common.CommonFunctions.YesNoEnum)m_oData.iCreateLiftingHoleReinforcing;
            // This offset is always assigned, like the distances: a blank field becomes
            // LIFTING_HOLE_OFFSET_NOT_SPECIFIED instead of the holder's initial value.
            oLiftingHoles.oGeometry.dLiftingHoleOffsetFromLoopCenterLongitudinalDimension = IsDefaultValue(m_oData.dLiftingHoleOffsetFromLoopCenterLongitudinalDimension) ? LiftingHoleData.LIFTING_HOLE_OFFSET_NOT_SPECIFIED : m_oData.dLiftingHoleOffsetFromLoopCenterLongitudinalDimension;
            if (!IsDefaultValue(m_oData.dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection)) oLiftingHoles.oGeometry.dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection = m_oData.dLiftingHoleOffsetFromCoGOrCenterLineVerticalDirection;
            if (!IsDefaultValue(m_oData.eLiftingHoleOffsetType)) oLiftingHoles.oGeometry.eLiftingHoleOffsetType = (LiftingHoleGeometryData.eOffsetTypes)m_oData.eLiftingHoleOffsetType;
            // The diameter goes through SetLiftingHoleDiameter, so the enumeration and the numeric
            // diameter are set together.
            if (!IsDefaultValue(m_oData.eLiftingHoleDiameter)) SetLiftingHoleDiameter(oLiftingHoles.oGeometry, (LiftingHoleGeometryData.eDiameter)m_oData.eLiftingHoleDiameter);
            if (!IsDefaultValue(m_oData.eLiftingStudMaterial)) oLiftingHoles.oAttributes.eLiftingStudMaterial = (eLiftingPartMaterial)m_oData.eLiftingStudMaterial;
            if (!IsDefaultValue(m_oData.eLiftingHoleReinforcingPipeMaterial)) oLiftingHoles.oAttributes.eLiftingHoleReinforcingPipeMaterial = (eLiftingHolePipeMaterial)m_oData.eLiftingHoleReinforcingPipeMaterial;
            if (!IsDefaultValue(m_oData.iLiftingHolePipeClass)) oLiftingHoles.oAttributes.iLiftingHolePipeClass = m_oData.iLiftingHolePipeClass;

            LiftingAnchorData oLiftingAnchor = oData.oLiftingAnchor;
            if (!IsDefaultValue(m_oData.iLiftingAnchorOffsetType)) oLiftingAnchor.iLiftingAnchorOffsetType = m_oData.iLiftingAnchorOffsetType;
            if (!IsDefaultValue(m_oData.sLiftingAnchorCustomComponentName)) oLiftingAnchor.sLiftingAnchorCustomComponentName = m_oData.sLiftingAnchorCustomComponentName;
            if (!IsDefaultValue(m_oData.sLiftingAnchorAttributeFile)) oLiftingAnchor.sLiftingAnchorAttributeFile = m_oData.sLiftingAnchorAttributeFile;
            if (!IsDefaultValue(m_oData.eLiftingAnchorCreationType)) oLiftingAnchor.sLiftingAnchorCreationType = (eLiftingInsertCreationTypes)m_oData.eLiftingAnchorCreationType;
            if (!IsDefaultValue(m_oData.dLiftingAnchorAsCustomComponentOffsetOutOfElement)) oLiftingAnchor.dLiftingAnchorAsCustomComponentOffsetOutOfElement = m_oData.dLiftingAnchorAsCustomComponentOffsetOutOfElement;
            if (!IsDefaultValue(m_oData.dLiftingAnchorDepthWiseOffset)) oLiftingAnchor.dLiftingAnchorDepthWiseOffset = m_oData.dLiftingAnchorDepthWiseOffset;
            if (!IsDefaultValue(m_oData.dLiftingAnchorVerticalOffset)) oLiftingAnchor.dLiftingAnchorVerticalOffset = m_oData.dLiftingAnchorVerticalOffset;

            CenterOfGravityData oCenterOfGravity = oData.oCenterOfGravity;
            if (!IsDefaultValue(m_oData.iMarkCenterOfGravity)) oCenterOfGravity.iMarkCenterOfGravity = (Common.CommonFunctions.YesNoEnum)m_oData.iMarkCenterOfGravity;
            if (!IsDefaultValue(m_oData.dCenteOfGravitySymbolSize)) oCenterOfGravity.dCenteOfGravitySymbolSize = m_oData.dCenteOfGravitySymbolSize;
            if (!IsDefaultValue(m_oData.sCenterOfGravityPartPrefx)) oCenterOfGravity.sCenterOfGravityPartPrefx = m_oData.sCenterOfGravityPartPrefx;
            if (!IsDefaultValue(m_oData.iCenterOfGravityPartStartNumber)) oCenterOfGravity.iCenterOfGravityPartStartNumber = m_oData.iCenterOfGravityPartStartNumber;
            if (!IsDefaultValue(m_oData.sCenterOfGravityPartName)) oCenterOfGravity.sCenterOfGravityPartName = m_oData.sCenterOfGravityPartName;

            // Every stirrup value ends up set. A blank grade gives REINFORCING_BAR_GRADE, and a
            // blank start number gives REINFORCING_BAR_START_NUMBER, so the holder never keeps its
            // own "not set" value for stirrups.
            StirrupAttributes oStirrups = oData.Attributes;
            oStirrups.StirrupGrade = IsDefaultValue(m_oData.sStirrupGrade) ? LiftingHoleSpecification.REINFORCING_BAR_GRADE : m_oData.sStirrupGrade;
            oStirrups.StirrupName = IsDefaultValue(m_oData.sStirrupName) ? LiftingHoleSpecification.REINFORCING_BAR_NAME : m_oData.sStirrupName;
            oStirrups.StirrupPrefix = IsDefaultValue(m_oData.sStirrupPrefix) ? LiftingHoleSpecification.REINFORCING_BAR_PREFIX : m_oData.sStirrupPrefix;
            oStirrups.StirrupStartNumber = IsDefaultValue(m_oData.iStirrupStartNumber) ? LiftingHoleSpecification.REINFORCING_BAR_START_NUMBER : m_oData.iStirrupStartNumber;
            oStirrups.StirrupClass = IsDefaultValue(m_oData.iStirrupClass) ? LiftingHoleSpecification.REINFORCING_BAR_CLASS : m_oData.iStirrupClass;
        }

        /// <summary>
        /// Used for all six loop and wall-end distances. For example, 2500 stays 2500, while a
        /// blank field gives THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME.
        /// </summary>
        private static double GetDistanceOrRuntimeDefault(double dDistance)
        {
            return IsDefaultValue(dDistance) ? ModelObjectCreator.THIS_VARIABLE_DEFAULT_VALUE_WILL_BE_CALCULATED_RUNTIME : dDistance;
        }

        /// <summary>
        /// The choice sets both the enumeration and the diameter; AUTOMATIC takes a diameter above the
        /// "not set" value, which the capacity search then replaces.
        /// </summary>
        private static void SetLiftingHoleDiameter(LiftingHoleGeometryData oGeometry, LiftingHoleGeometryData.eDiameter eDiameter)
        {
            // The table is indexed by the enumeration's integer value: 0 gives
            // UNINITIALIZED_VALUE, 1 gives 0, and 2 to 6 give 70, 80, 100, 120 and 140. For
            // example, a stored 4 sets a diameter of 100.
            double[] aDiameters = { ModelObjectCreatorData.UNINITIALIZED_VALUE, 0, 70, 80, 100, 120, 140 };

            // The enumeration is stored even when it is out of range. For a value such as 9, the
            // bounds check then skips the table, and dLiftingHoleDiameter keeps whatever value it
            // had before.
            oGeometry.eLiftingHoleDiameter = eDiameter;
            if ((int)eDiameter >= 0 && (int)eDiameter < aDiameters.Length)
            {
                oGeometry.dLiftingHoleDiameter = aDiameters[(int)eDiameter];
            }
        }
        #endregion fill data
    }
}

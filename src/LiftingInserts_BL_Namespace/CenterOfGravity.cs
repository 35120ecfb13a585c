/*
 * Marks a cast unit's centre of gravity in the model with a small steel symbol.
 * MarkCenterOfGravity reads the cast unit's COG_X/Y/Z report properties. It builds a coordinate
 * system at that point whose Y axis is the main part axis nearest global Z, and makes that system
 * the current work plane. While that plane is active it inserts a short 6*6 box centred on the
 * origin and adds the box's assembly to the cast unit. It then inserts six short round bars, two
 * along each local axis, each shop-welded to the box and cut by a plane through the origin. The
 * saved work plane is restored afterwards, and because the creation steps swallow their own
 * exceptions, a failure part-way can leave a partial symbol instead of raising an error.
 */
namespace LiftingInserts_BL_Namespace
{
    using System.Collections.Generic;
    using PART = Tekla.Structures.Model.Part;
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;
    using LiftingInserts_BL_Namespace.Properties;

    /// <summary>
    /// Each instance works on one cast unit. _model is only assigned in MarkCenterOfGravity, so the
    /// public lookups GetCastUnitCenterOfGravity and GetGlobalZAxis depend on that call having run
    /// first.
    /// </summary>
    class CenterOfGravity
    {
        #region Declarations.
        
        /// <summary>
        /// Tolerance in radians (0.1 rad, about 5.7 degrees) used in GetInternalCoordinateSystem to
        /// decide whether the main part's X axis lies along the chosen local Y axis.
        /// </summary>
        const double Epsilon_radians        = 0.1;
        const string ReportPropertyCenterOfGravityX = "COG_X";
        const string ReportPropertyCenterOfGravityY = "COG_Y";
        const string ReportPropertyCenterOfGravityZ = "COG_Z";
        /// <summary>
        /// Length of the box along local Y: it runs from Y = -3 to Y = +3, so its midpoint sits
        /// exactly on the centre of gravity.
        /// </summary>
        const double SmallBoxLenght         = 6;
        const double PlateWidth             = 2;
        /// <summary>
        /// Class, material and profile texts that SetAttributes and the create methods give to
        /// every symbol part.
        /// </summary>
        const string CenterOfGravityClass   = "0";
        const string MaterialSteelUndefined     = "Steel_Undefined";
        const string MaterialConcreteUndefined  = "Concrete_Undefined";
        const string RoundProfile           = "D";
        const string SmallBoxProfile        = "6*6";

        private Tekla.Structures.Model.Model _model;
        private Tekla.Structures.Model.Assembly _castUnit;
        /// <summary>
        /// Supplies the symbol part name, the numbering prefix and start number, and the round bar
        /// size that follows the D in each bar profile.
        /// </summary>
        private CenterOfGravityData _centerOfGravityData;

        #endregion

        #region Public methods

        /// <summary>
        /// Only stores its arguments; nothing is read from or written to the model until
        /// MarkCenterOfGravity runs.
        /// </summary>
        public CenterOfGravity(Tekla.Structures.Model.Assembly castUnit_, CenterOfGravityData centerOfGravityData_)
        {
            this._castUnit          = castUnit_;
            this._centerOfGravityData  = centerOfGravityData_;
        }

        public void MarkCenterOfGravity()
        {
            // Must be assigned before GetInternalCoordinateSystem, because the centre of gravity
            // and global Z lookups both go through this model's work plane handler.
            this._model                 = new Tekla.Structures.Model.Model();

            // Save work plane for later restore.
            Tekla.Structures.Model.TransformationPlane current_TransformationPlane = this._model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            // Set work plane origin to CoG, Y-axis direction to the main part axis closest to global Z.
            Tekla.Structures.Geometry3d.CoordinateSystem CenterOfGravityInternalCoordinateSystem = new CoordinateSystem();
            // Runs while the caller's plane is still current, so the centre of gravity, the main
            // part axes and the global Z direction all come back in that same plane and can be
            // compared with one another.
            this.GetInternalCoordinateSystem(ref CenterOfGravityInternalCoordinateSystem);

            // From here on, the create methods work relative to the centre of gravity: (0,0,0) is
            // the centre and local Y is the main part axis nearest vertical.
            this._model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(CenterOfGravityInternalCoordinateSystem));

            // The empty catch lets control fall through to the restore below even if creating the
            // symbol throws, so the caller's work plane is always put back.
            try
            {
                // Small box.
                Beam smallBox = new Beam();
                // Passed by ref because CreateSmallBox replaces this Beam with the one it inserts,
                // and the welds in the plate methods need that inserted box.
                this.CreateSmallBox(ref smallBox);

                // Plates.
                this.CreatePlatesAroundSmallBox(smallBox);
            }
            catch
            {
            }

            // Restore work plane.
            this._model.GetWorkPlaneHandler().SetCurrentTransformationPlane(current_TransformationPlane);
        }

        #endregion

        /// <summary>
        /// Builds the bars in the order vertical, horizontal, crossing; each of those methods has
        /// its own catch, so a failure in one set does not stop the next set.
        /// </summary>
        private void CreatePlatesAroundSmallBox(Tekla.Structures.Model.Beam smallBox)
        {
            try
            {
                // Longitudinal, vertical plates.
                this.CreateLongitudinalVerticalPlates(smallBox);

                // Longitudinal, horizontal plates.
                this.CreateLongitudinalHorizontalPlates(smallBox);

                // Crossing plates.
                this.CreateCrossingPlates(smallBox);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts two bars along local Z, each 2 units long from (0,0,-1) to (0,0,1), with profile
        /// D plus the configured size; for example, a size of 50 gives "D50".
        /// </summary>
        private void CreateLongitudinalVerticalPlates(Tekla.Structures.Model.Beam smallBox)
        {
            try
            {
                // Longitudinal, vertical, center plate.
                Beam LongitudinalVerticalCenterPlate = new Beam();
                LongitudinalVerticalCenterPlate.StartPoint = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlate.StartPoint.Z -= 1;
                LongitudinalVerticalCenterPlate.EndPoint = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlate.EndPoint.Z += 1;
                this.SetAttributes(ref LongitudinalVerticalCenterPlate);
                LongitudinalVerticalCenterPlate.Profile.ProfileString = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                LongitudinalVerticalCenterPlate.Insert();
                // Welding comes after Insert, because the box and the bar must both already be in
                // the model before a weld can reference them.
                this.WeldPlateToSmallBox(smallBox, LongitudinalVerticalCenterPlate);

                // The plane is spanned by local X and Z through the origin. Its normal is AxisX
                // cross AxisY, here (0,-1,0).
                CutPlane LongitudinalVerticalCenterPlateCut = new CutPlane();
                LongitudinalVerticalCenterPlateCut.Father               = LongitudinalVerticalCenterPlate;
                LongitudinalVerticalCenterPlateCut.Plane.Origin         = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlateCut.Plane.AxisX          = new Vector(1000, 0, 0);
                LongitudinalVerticalCenterPlateCut.Plane.AxisY          = new Vector(0, 0, 1000);
                LongitudinalVerticalCenterPlateCut.Insert();

                // Longitudinal, vertical, side plate.
                LongitudinalVerticalCenterPlate = new Beam();
                LongitudinalVerticalCenterPlate.StartPoint = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlate.StartPoint.Z -= 1;
                LongitudinalVerticalCenterPlate.EndPoint = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlate.EndPoint.Z += 1;
                this.SetAttributes(ref LongitudinalVerticalCenterPlate);
                LongitudinalVerticalCenterPlate.Profile.ProfileString = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                LongitudinalVerticalCenterPlate.Insert();
                this.WeldPlateToSmallBox(smallBox, LongitudinalVerticalCenterPlate);

                LongitudinalVerticalCenterPlateCut = new CutPlane();
                LongitudinalVerticalCenterPlateCut.Father               = LongitudinalVerticalCenterPlate;
                LongitudinalVerticalCenterPlateCut.Plane.Origin         = new Point(0, 0, 0);
                LongitudinalVerticalCenterPlateCut.Plane.AxisX          = new Vector(1000, 0, 0);
                // The reversed AxisY flips the plane normal to (0,1,0), so this cut acts on the
                // opposite side of the same plane as the first bar's cut.
                LongitudinalVerticalCenterPlateCut.Plane.AxisY          = new Vector(0, 0, -1000);
                LongitudinalVerticalCenterPlateCut.Insert();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The box is always the main object and the bar the secondary one. A failed Insert is
        /// swallowed, which leaves that bar in the model but unwelded.
        /// </summary>
        private void WeldPlateToSmallBox(Tekla.Structures.Model.Beam smallBox, Tekla.Structures.Model.Beam LongitudinalPlate)
        {
            try
            {
                // Shop weld plate to small box.
                Weld weld = new Weld();
                weld.ShopWeld = true;
                weld.MainObject = smallBox;
                weld.SecondaryObject = LongitudinalPlate;
                weld.Insert();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as the vertical bars, but along local Y from (0,-1,0) to (0,1,0), which is
        /// the box's own axis.
        /// </summary>
        private void CreateLongitudinalHorizontalPlates(Tekla.Structures.Model.Beam smallBox)
        {
            try
            {
                // Longitudinal, horizontal, center plate.
                Beam LongitudinalHorizontalPlate = new Beam();
                LongitudinalHorizontalPlate.StartPoint = new Point(0, 0, 0);
                LongitudinalHorizontalPlate.StartPoint.Y -= 1;
                LongitudinalHorizontalPlate.EndPoint = new Point(0, 0, 0);
                LongitudinalHorizontalPlate.EndPoint.Y += 1;
                this.SetAttributes(ref LongitudinalHorizontalPlate);
                LongitudinalHorizontalPlate.Profile.ProfileString = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                LongitudinalHorizontalPlate.Insert();
                this.WeldPlateToSmallBox(smallBox, LongitudinalHorizontalPlate);

                // The plane is spanned by local X and Y, so its normal is (0,0,1). The second
                // bar's AxisY (0,-1000,0) flips that normal to (0,0,-1), so the two cuts act on
                // opposite sides of the plane.
                CutPlane LongitudinalHorizontalPlateCut = new CutPlane();
                LongitudinalHorizontalPlateCut.Father               = LongitudinalHorizontalPlate;
                LongitudinalHorizontalPlateCut.Plane.Origin         = new Point(0, 0, 0);
                LongitudinalHorizontalPlateCut.Plane.AxisX          = new Vector(1000, 0, 0);
                LongitudinalHorizontalPlateCut.Plane.AxisY          = new Vector(0, 1000, 0);
                LongitudinalHorizontalPlateCut.Insert();

                // Longitudinal, horizontal, side plate.
                LongitudinalHorizontalPlate = new Beam();
                LongitudinalHorizontalPlate.StartPoint = new Point(0, 0, 0);
                LongitudinalHorizontalPlate.StartPoint.Y -= 1;
                LongitudinalHorizontalPlate.EndPoint = new Point(0, 0, 0);
                LongitudinalHorizontalPlate.EndPoint.Y += 1;
                this.SetAttributes(ref LongitudinalHorizontalPlate);
                LongitudinalHorizontalPlate.Profile.ProfileString = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                LongitudinalHorizontalPlate.Insert();
                this.WeldPlateToSmallBox(smallBox, LongitudinalHorizontalPlate);
                
                LongitudinalHorizontalPlateCut = new CutPlane();
                LongitudinalHorizontalPlateCut.Father               = LongitudinalHorizontalPlate;
                LongitudinalHorizontalPlateCut.Plane.Origin         = new Point(0, 0, 0);
                LongitudinalHorizontalPlateCut.Plane.AxisX          = new Vector(1000, 0, 0);
                LongitudinalHorizontalPlateCut.Plane.AxisY          = new Vector(0, -1000, 0);
                LongitudinalHorizontalPlateCut.Insert();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Two bars along local X from (-1,0,0) to (1,0,0), cut in the local XY plane with opposite
        /// normals in the same way as the horizontal bars.
        /// </summary>
        private void CreateCrossingPlates(Tekla.Structures.Model.Beam smallBox)
        {
            try
            {
                // 1st crossing plate.
                Beam CrossingPlate = new Beam();
                CrossingPlate.StartPoint                = new Point(0, 0, 0);
                CrossingPlate.StartPoint.X              -= 1;
                CrossingPlate.EndPoint                  = new Point(0, 0, 0);
                CrossingPlate.EndPoint.X                += 1;
                this.SetAttributes(ref CrossingPlate);
                CrossingPlate.Profile.ProfileString     = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                CrossingPlate.Insert();
                this.WeldPlateToSmallBox(smallBox, CrossingPlate);

                CutPlane CrossingPlateCut = new CutPlane();
                CrossingPlateCut.Father             = CrossingPlate;
                CrossingPlateCut.Plane.Origin       = new Point(0, 0, 0);
                CrossingPlateCut.Plane.AxisX        = new Vector(1000, 0, 0);
                CrossingPlateCut.Plane.AxisY        = new Vector(0, 1000, 0);
                CrossingPlateCut.Insert();
                
                // 2nd crossing plate.
                CrossingPlate                           = new Beam();
                CrossingPlate.StartPoint                = new Point(0, 0, 0);
                CrossingPlate.StartPoint.X              -= 1;
                CrossingPlate.EndPoint                  = new Point(0, 0, 0);
                CrossingPlate.EndPoint.X                += 1;
                this.SetAttributes(ref CrossingPlate);
                CrossingPlate.Profile.ProfileString     = RoundProfile + this._centerOfGravityData.dCenteOfGravitySymbolSize;
                CrossingPlate.Insert();
                this.WeldPlateToSmallBox(smallBox, CrossingPlate);

                CrossingPlateCut                    = new CutPlane();
                CrossingPlateCut.Father             = CrossingPlate;
                CrossingPlateCut.Plane.Origin       = new Point(0, 0, 0);
                CrossingPlateCut.Plane.AxisX        = new Vector(1000, 0, 0);
                CrossingPlateCut.Plane.AxisY        = new Vector(0, -1000, 0);
                CrossingPlateCut.Insert();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the ref system in place instead of returning one. If an exception occurs, the
        /// fields set before it keep their new values and the rest keep their previous values.
        /// </summary>
        private void GetInternalCoordinateSystem(ref CoordinateSystem CenterOfGravityInternalCoordinateSystem)
        {
            try
            {
                // Origin is the cast unit center of gravity.
                Point castUnitCenterOfGravity = new Point();
                this.GetCastUnitCenterOfGravity(ref castUnitCenterOfGravity);
                // Copies the point, so later changes to castUnitCenterOfGravity do not move the
                // origin.
                CenterOfGravityInternalCoordinateSystem.Origin = new Point(castUnitCenterOfGravity);

                // Make a list with all vectors, that is made from main part Cast Unit.
                Vector castUnitMainPartXAxis = new Vector(this._castUnit.GetMainPart().GetCoordinateSystem().AxisX);
                Vector castUnitMainPartYAxis = new Vector(this._castUnit.GetMainPart().GetCoordinateSystem().AxisY);
                // Main part X and Y plus their cross product give three candidate directions; the
                // list order X, Y, cross decides ties in the search below.
                Vector castUnitMainPartCrossVector = new Vector(this._castUnit.GetMainPart().GetCoordinateSystem().AxisX.Cross(this._castUnit.GetMainPart().GetCoordinateSystem().AxisY));

                List<Tekla.Structures.Geometry3d.Vector> castUnitMainPartVectors = new List<Vector>();
                castUnitMainPartVectors.Add(castUnitMainPartXAxis);
                castUnitMainPartVectors.Add(castUnitMainPartYAxis);
                castUnitMainPartVectors.Add(castUnitMainPartCrossVector);

                // Get vector, that is closest to Z axis.
                Vector globalZAxis = new Vector();
                // Global Z expressed in the current work plane, which makes it comparable with the
                // main part axes read above.
                this.GetGlobalZAxis(ref globalZAxis);

                int closestVectorIndex = -1;
                this.GetVectorClosestToGlobalZ(ref closestVectorIndex, globalZAxis, castUnitMainPartVectors);

                // If the search left the index at -1, this indexer throws and the catch leaves
                // both axes as they were before the call.
                CenterOfGravityInternalCoordinateSystem.AxisY = new Vector(castUnitMainPartVectors[closestVectorIndex]);

                // AxisX should be anything, that is not axisY.
                if (this._castUnit.GetMainPart().GetCoordinateSystem().AxisX.GetAngleBetween(CenterOfGravityInternalCoordinateSystem.AxisY) > Epsilon_radians)
                {
                    // The branch picks the X axis. For example, when the chosen Y is the cross
                    // vector, main part X is perpendicular to it (about 1.57 rad) and becomes
                    // local X. When the chosen Y is main part X itself, the angle is 0 and main
                    // part Y is used instead.
                    CenterOfGravityInternalCoordinateSystem.AxisX = new Vector(this._castUnit.GetMainPart().GetCoordinateSystem().AxisX);
                }
                else
                {
                    CenterOfGravityInternalCoordinateSystem.AxisX = new Vector(this._castUnit.GetMainPart().GetCoordinateSystem().AxisY);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns its result through closestVectorIndex, which starts at -1 and stays -1 when the
        /// list is empty.
        /// </summary>
        private void GetVectorClosestToGlobalZ(ref int closestVectorIndex, Tekla.Structures.Geometry3d.Vector globalZAxis, List<Tekla.Structures.Geometry3d.Vector> castUnitMainPartVectors)
        {
            try
            {
                double minAngle = double.MaxValue;
                closestVectorIndex = -1;

                for (int index = 0; index < castUnitMainPartVectors.Count; index++)
                {
                    double currentToGlobalZAngle = globalZAxis.GetAngleBetween(castUnitMainPartVectors[index]);
                    // An axis pointing down lies along global Z as well.
                    currentToGlobalZAngle = System.Math.Min(currentToGlobalZAngle, System.Math.PI - currentToGlobalZAngle);

                    // Example: an axis at 170 degrees (about 2.97 rad) to global Z folds to 10
                    // degrees and beats one at 30 degrees. The strict less-than keeps the earlier
                    // index on ties, so X wins over Y, and Y over the cross vector.
                    if (currentToGlobalZAngle < minAngle)
                    {
                        minAngle = currentToGlobalZAngle;
                        closestVectorIndex = index;
                    }
                }
            }
            catch
            {
            }
        }

        private void CreateSmallBox(ref Tekla.Structures.Model.Beam smallBox)
        {
            try
            {
                // Replaces the caller's Beam before Insert, so if Insert fails the caller still
                // holds this new, uninserted beam.
                smallBox = new Beam();
                smallBox.StartPoint = new Point(0, 0, 0);
                smallBox.StartPoint.Y -= (SmallBoxLenght / 2);
                smallBox.EndPoint = new Point(0, 0, 0);
                smallBox.EndPoint.Y += (SmallBoxLenght / 2);
                this.SetAttributes(ref smallBox);
                smallBox.Profile.ProfileString = SmallBoxProfile;
                smallBox.Insert();

                // Adds the box's own assembly to the cast unit, and Modify then commits that
                // change so the box becomes part of the cast unit.
                this._castUnit.Add(smallBox.GetAssembly());
                this._castUnit.Modify();
            }
            catch
            {
            }
        }

        private void SetAttributes(ref Tekla.Structures.Model.Beam beam)
        {
            try
            {
                // Part numbering and assembly numbering share the same prefix and start number
                // from the data object.
                beam.PartNumber         = new NumberingSeries(this._centerOfGravityData.sCenterOfGravityPartPrefx, this._centerOfGravityData.iCenterOfGravityPartStartNumber);
                beam.AssemblyNumber     = new NumberingSeries(this._centerOfGravityData.sCenterOfGravityPartPrefx, this._centerOfGravityData.iCenterOfGravityPartStartNumber);
                beam.Name               = this._centerOfGravityData.sCenterOfGravityPartName;
                beam.Class              = CenterOfGravityClass; 
                beam.Material.MaterialString = MaterialSteelUndefined;
                // MIDDLE depth and MIDDLE plane centre the profile on the line between the start
                // and end points, so the box and every bar stay centred on the local axes through
                // the origin.
                beam.Position.Depth     = Position.DepthEnum.MIDDLE;
                beam.Position.Plane     = Position.PlaneEnum.MIDDLE;
                beam.Position.Rotation  = Position.RotationEnum.TOP;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Depends on _model being set. Reads the three report properties into values preset to -1
        /// and maps the result into the current work plane's local coordinates.
        /// </summary>
        public void GetCastUnitCenterOfGravity(ref Point castUnitCenterOfGravity)
        {
            try
            {
                // Get Center of Gravity of Cast Unit.
                double xPosition                      = -1;
                double yPosition                      = -1;
                double zPosition                      = -1;

                this._castUnit.GetReportProperty(ReportPropertyCenterOfGravityX, ref xPosition);
                this._castUnit.GetReportProperty(ReportPropertyCenterOfGravityY, ref yPosition);
                this._castUnit.GetReportProperty(ReportPropertyCenterOfGravityZ, ref zPosition);

                // Assigned before the transform, so if the transform throws, the caller is left
                // with the untransformed report values.
                castUnitCenterOfGravity = new Point(xPosition, yPosition, zPosition);

                // Transform the Cast Unit Center Of Gravity with the current work plane.
                castUnitCenterOfGravity = this._model.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToLocal.Transform(castUnitCenterOfGravity);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false only when an exception is caught; the call in GetInternalCoordinateSystem
        /// ignores this result.
        /// </summary>
        public bool GetGlobalZAxis(ref Vector globalZAxis)
        {
            bool returnValue = true;

            try
            {
                // Save current work plane for restoring purposes.
                TransformationPlane current_TransformationPlane = this._model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

                // Set work plane to global coordinate system.
                this._model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

                // Vector derives from Point, so these are simply the points (0,0,0) and
                // (0,0,1000).
                Point point0 = new Vector(0, 0, 0);
                Point point0Z = new Vector(0, 0, 1000);

                // Restore work plane.
                this._model.GetWorkPlaneHandler().SetCurrentTransformationPlane(current_TransformationPlane);

                // Transform local directions to global.
                point0      = current_TransformationPlane.TransformationMatrixToLocal.Transform(point0);
                // TransformationMatrixToLocal maps both points into the saved plane's local
                // coordinates. Subtracting the mapped origin removes the plane's translation,
                // leaving only the direction of global Z as seen from that plane.
                point0Z     = current_TransformationPlane.TransformationMatrixToLocal.Transform(point0Z);

                globalZAxis = new Vector(point0Z - point0);
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }
    }
}

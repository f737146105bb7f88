namespace selroTo.Api
{
  using System.Data;
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a multidimensional cube.
  /// </summary>
  [ComVisible(false)]
  public interface Cube : Meta, INotifyObject, IChangeable
  {
    /// <summary>
    /// Gets the database that this cube belongs to..
    /// </summary>
    Database Database { get; }

    /// <summary>
    /// Gets the collection of dimensions that build this cube.
    /// </summary>
    CubeDimensions Dimensions { get; }

    /// <summary>
    /// Gets the collection of slices that are created for this cube.
    /// </summary>
    Slices Slices { get; }

    /// <summary>
    /// Gets the type of this cube.
    /// </summary>
    CubeType Type { get; }

    /// <summary>
    /// Gets or sets the description of this cube.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Gets or sets the user define formula for values presented by this cube.
    /// </summary>
    string Formula { get; set; }

    /// <summary>
    /// Gets or sets the dependencies for values presented by this cube.
    /// </summary>
    string Dependencies { get; set; }

    /// <summary>
    /// Gets or sets value indicating wheter the cube should use stored data or
    /// use the dependency formula to pull data.
    /// </summary>
    bool UseDependencies { get; set; }

    /// <summary>
    /// Gets the value indicating whether the data of this cube was sync with a relational source.
    /// </summary>
    bool FromRelationalSource { get; }

    /// <summary>
    /// Gets or sets the value indicating whether this cube can be accessed or not in the current context.
    /// </summary>
    bool AccessDenied { get; set; }

    /// <summary>
    /// Updates the data in the multidimensional cube with the data from the relational
    /// source that was used to build this cube.
    /// </summary>
    void SynchronizeFromRelationalSource();

    /// <summary>
    /// Creates a new instance of a coordinate object. This object is initialized
    /// and ready for use - it has as many slots as there is dimensions in the cube.
    /// </summary>
    /// <returns>An instance of a coordinate object.</returns>
    Coordinate CreateCoordinate();

    /// <summary>
    /// Creates a new instance of a coordinate object. This object is initialized
    /// and ready for use - it has as many slots as there is dimensions in the cube.
    /// </summary>
    /// <param name="memberNames">An array of member names that must be as many as
    /// the cube dimensions. The member names are used to resolve their corresponding
    /// dimension.</param>
    /// <param name="tryResolve">True if the method expect member identifiers, false if member
    /// names are expected.</param>
    /// <returns>An instance of a coordinate object.</returns>
    Coordinate CreateCoordinate(string[] memberNames, bool tryResolve);

    /// <summary>
    /// Creates a new instance of coordinate collection. 
    /// </summary>
    /// <returns>An instance of a coordinate collection.</returns>
    Coordinates CreateCoordinates();

    /// <summary>
    /// Creates a new instance of StringCollection holding a drill through fields that
    /// can be used in the <see cref="Cube.DrillThrough(Coordinate, DrillThroughFlags, IStringCollection)"/>
    /// method.
    /// </summary>
    /// <returns>An instance of <see cref="StringCollection"/>.</returns>
    IStringCollection CreateDrillThroughFields();

    /// <summary>
    /// Gets collection of access right groups
    /// </summary>
    CubeAccessRightGroups Groups { get; }

    /// <summary>
    /// Gets collection of security rules
    /// </summary> 
    FactSecurities SecurityRules { get; }

    /// <summary>
    /// Gets access level to point for defined  <see cref="SecurityPrincipal"/>
    /// </summary> 
    FactAccess GetAccessToPoint(Coordinate factPoint, SecurityPrincipal principal);

    /// <summary>
    /// Initializes a new grid object with the specified parameters.
    /// </summary>
    /// <param name="gridName">The name of the grid to be used when constructing the query.</param>
    /// <param name="pages">An array of page dimensions.</param>
    /// <param name="columns">An array of column dimensions.</param>
    /// <param name="rows">An array of row dimensions.</param>
    /// <param name="sliceName">The name of the slice to which this grid belongs to.</param>
    /// <param name="rowConstraints">The constraints to apply to each row in the grid.</param>
    /// <param name="columnConstraints">The constraints to apply to each column in the grid.</param>
    /// <param name="initFlags">A set of <see cref="GridInitFlags"/> that will influence the grid initialization logic.</param>
    /// <returns>An instance of an initialized grid object.</returns>
    Grid GridInit(string gridName, PageDimension[] pages, ColumnRowDimension[] columns, ColumnRowDimension[] rows, string sliceName, string rowConstraints, string columnConstraints, GridInitFlags initFlags);

    /// <summary>
    /// Tries to get an initialized grid object with the specified name.
    /// </summary>
    /// <param name="gridName">The name of the grid to be used when constructing the query.</param>
    /// <param name="grid">An initialized grid object with the specified name if it was found. 
    /// Output parameter - if method return False this parameter will be null.</param>
    /// <returns>True if the grid object was found otherwise returns false.</returns>
    bool TryGetGrid(string gridName, out Grid grid);

    /// <summary>
    /// Reads the factdata for a collection of coordinates.
    /// </summary>   
    /// <param name="factPoints">The collection of coordinates to read.</param>
    /// <returns>An instance of <see cref="FactValue"> fact values</see>.</returns>
    FactDataArray BulkReadData(Coordinates factPoints);

    /// <summary>
    /// Reads the fact values for a given fact point and the cube write-back mode.
    /// </summary>   
    /// <param name="factPoint">The coordinates of the fact to read.</param>
    /// <returns>An instance of <see cref="FactValue">fact value</see>.</returns>
    FactValue Read(Coordinate factPoint);

    /// <summary>
    /// Writes fact value for a given fact point and the cube write-back mode.
    /// </summary>
    /// <param name="factPoint">The coordinates of the fact to update.</param>
    /// <param name="factValue">The new fact value.</param>
    void Write(Coordinate factPoint, FactValue factValue);

    /// <summary>
    /// Drill through at the supplied fact point with an optional <see cref="DrillThroughFlags">
    /// parameters</see>.
    /// </summary>
    /// <param name="factPoint">The fact point.</param>
    /// <param name="flags">A combination of one or more <see cref="DrillThroughFlags">
    /// drill through flags</see> indicating which direction should be examined.</param>
    /// <param name="drillThroughFields">This is a means to specify additional relational
    /// columns that should be included from the relational source during the drillthrough
    /// operation.</param>
    /// <returns>An array of objects of type <see cref="DataTable"/> where each one holds
    /// the drill through results for one dimension.</returns>
    DrillThroughResult DrillThrough(Coordinate factPoint, DrillThroughFlags flags, IStringCollection drillThroughFields);

    /// <summary>
    /// Gets the cube data in a tabular format.
    /// </summary>   
    /// <param name="tableDimensions">The size of the data to get.</param>
    /// <returns>An array of <see cref="FactData">fact data</see>.</returns>
    FactData[] TableReadData(TableDimension[] tableDimensions);

    /// <summary>
    /// Returns the dimension drill through fields for all dimensions in the cube.
    /// </summary>
    /// <returns>Array with the dimension drill trough fields for all dimensions
    /// in the cube.</returns>
    DimensionDrillThroughFields[] DrillThroughFields();

    /// <summary>
    /// Creates an instance of parameter structure of type ImportFactDataInfo that must
    /// be passed to the ImportFactData method.
    /// </summary>
    ImportFactDataInfo PrepareImportFactDataParam();

    /// <summary>
    /// Creates an instance of parameter structure of type ImportFactDataInfo that must
    /// be passed to the ImportFactData method.
    /// </summary>
    /// <param name="loadAllDims">True if all dimensions should be loaded (time-consuming) false otherwise.</param>
    ImportFactDataInfo PrepareImportFactDataParam(bool loadAllDims);

    /// <summary>
    /// Import fact data into the cube.
    /// </summary>
    /// <param name="importInfo">This is an instance of the <see cref="Api.ImportFactDataInfo">import parameters</see>.</param>
    /// <returns>Number of inserted records.</returns>
    int ImportFactData(ImportFactDataInfo importInfo);

    /// <summary>
    /// Creates an instance of parameter structure of type ExportFactDataInfo that must
    /// be passed to the ExportFactData method.
    /// </summary>
    ExportFactDataInfo PrepareExportFactDataParam();

    /// <summary>
    /// Creates an instance of parameter structure of type ExportFactDataInfo that must
    /// be passed to the ExportFactData method.
    /// </summary>
    /// <param name="loadAllDims">True if all dimensions should be loaded (time-consuming) false otherwise.</param>
    ExportFactDataInfo PrepareExportFactDataParam(bool loadAllDims);

    /// <summary>
    /// Export fact data from the cube.
    /// </summary>
    /// <param name="exportInfo">This is an instance of the <see cref="Api.ExportFactDataInfo">export parameters</see>.</param>
    /// <returns>Number of exported records.</returns>
    int ExportFactData(ExportFactDataInfo exportInfo);
  }
}

/*
 * Pairs a dimension id with an aggregation flag, serialized as a 32-bit id and a 16-bit flag.
 */
using System;
using selroTo.Tcp.RW;


namespace selroTo.Tcp.DTO
{
  public class CubeDimension : IWrite, IRead
  {
    public CubeDimension() {
    }

    public CubeDimension(uint dimensionId, bool useAggregation) {
      this.dimensionId = dimensionId;
      this.useAggregation = useAggregation;
    }

    private uint dimensionId;

    public uint DimensionId {
      get {
        return dimensionId;
      }
      set {
        dimensionId = value;
      }
    }


    /// <summary>
    /// Defaults to true, which the parameterless constructor keeps until Read or a setter overrides
    /// it.
    /// </summary>
    private bool useAggregation = true;

    public bool UseAggregation {
      get {
        return useAggregation;
      }
      set {
        useAggregation = value;
      }
    }

    #region IWrite Members

    public void Write(Writer writer) {

      writer.Write(DimensionId);

      ushort useAgg = (ushort)(UseAggregation ? 1 : 0);
      writer.Write(useAgg);
    }

    #endregion

    #region IRead Members

    public void Read(Reader reader) {

      DimensionId = reader.ReadUInt32();

      // Any nonzero 16-bit value counts as true, while Write only produces 1 or 0.
      UseAggregation = (reader.ReadUInt16() != 0);

    }

    #endregion


    #region Object Members

    /// <summary>
    /// Only DimensionId decides equality, so two entries for the same dimension with different
    /// flags are equal and collide in sets and dictionaries.
    /// </summary>
    public override bool Equals(object obj) {

      if (obj == null || GetType() != obj.GetType())
        return false;

      CubeDimension cd = (CubeDimension)obj;
      return (cd.DimensionId == DimensionId);
    }

    public override int GetHashCode() {
      return (int)DimensionId;
    }

    #endregion
    
  }
}

/*
 * Asks the server to rebuild a set of cubes, given by id, with three option flags. It reads back a
 * success flag followed, only on success, by counts of passed and failed records. One constructor
 * takes raw ids; the other converts a RebuildCubeInfo by taking each cube's InternalId.
 */
using selroTo.Api;
using selroTo.GarroRen;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    public class RebuildCubesOperation : Operation
    {
        private readonly uint[] cubeIds;
        private readonly bool rebuildMetaData;
        private readonly bool addMetaData;
        private readonly bool rebuildHierarchies;

        private bool result;
        /// <summary>
        /// Both counts stay 0 when the result flag is false.
        /// </summary>
        private int totalRecordCountPass;
        private int totalRecordCountFail;

        public RebuildCubesOperation(uint[] cubeIds, bool rebuildMetaData, bool addMetaData, bool rebuildHierarchies)
            : base(OperationCode.DO_CUBE_DATA_REBUILD)
        {
            this.cubeIds = cubeIds;
            this.rebuildMetaData = rebuildMetaData;
            this.addMetaData = addMetaData;
            this.rebuildHierarchies = rebuildHierarchies;
        }

        public RebuildCubesOperation(RebuildCubeInfo param)
            : base(OperationCode.DO_CUBE_DATA_REBUILD)
        {
            // The array size matches param.Cubes.Count, so an empty list sends an empty id array.
            cubeIds = new uint[param.Cubes.Count];

            for (int i = 0; i < param.Cubes.Count; i++)
            {
                // The cast through object throws InvalidCastException for any cube that is not an
                // InternalObject.
                cubeIds[i] = ((InternalObject)(object)param.Cubes[i]).InternalId;
            }

            rebuildMetaData = param.RebuildMetaData;
            addMetaData = param.AddMetaData;
            rebuildHierarchies = param.RebuildHierarchies;
        }

        protected override void Output(Writer writer)
        {
            // The ids go first, then rebuildMetaData, addMetaData and rebuildHierarchies, in that
            // order.
            writer.Write(cubeIds);
            writer.Write(rebuildMetaData);
            writer.Write(addMetaData);
            writer.Write(rebuildHierarchies);
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            if (result == true)
            {
                totalRecordCountPass = reader.ReadInt32();
                totalRecordCountFail = reader.ReadInt32();
            }
        }

        public bool Result
        {
            get { return result; }
        }

        public int TotalRecordCountPass
        {
            get { return totalRecordCountPass; }
        }

        public int TotalRecordCountFail
        {
            get { return totalRecordCountFail; }
        }
    }
}

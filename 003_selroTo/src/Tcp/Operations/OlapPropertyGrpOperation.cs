/*
 * Resolves a property group of a dimension by index. The dimension name and index are written in
 * that order, and the reply is read whole as one Variant exposed as PropertyGroupName, with no
 * preceding success flag.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
	public class OlapPropertyGrpOperation : Operation
	{
		private readonly string dimensionName;
		private readonly uint propertyGroupIndex;
		private Variant propertyGroupName;

		public OlapPropertyGrpOperation(string dimensionName, uint propertyGroupIndex) : base(OperationCode.OLAP_PROPGRP)
		{
			this.dimensionName = dimensionName;
			this.propertyGroupIndex = propertyGroupIndex;
		}
	
		protected override void Output(Writer writer)
		{
			writer.Write(dimensionName);
			writer.Write(propertyGroupIndex);
		}

		protected override void Input(Reader reader)
		{
			propertyGroupName = reader.ReadVariant();
		}

		public Variant PropertyGroupName
		{
			get
			{
				return propertyGroupName;
			}
		}
	}
}

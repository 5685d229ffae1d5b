/*
 * Emits IL through an ILGenerator to read, write, get and set a field value; CanCreateWriter and
 * CanCreateReader report whether AppendWrite and AppendRead apply.
 */
using System;
using System.Reflection.Emit;

namespace ProtoSharp.Core
{
	public interface IMessageFieldIO
	{
		Type FieldType
		{
			get;
		}

		bool CanCreateWriter
		{
			get;
		}

		bool CanCreateReader
		{
			get;
		}

		void AppendWrite( ILGenerator il, MessageField field );

        void AppendRead( ILGenerator il, MessageField fiel );

        void AppendGetValue(ILGenerator il);

        void AppendSetValue(ILGenerator il);
	}
}

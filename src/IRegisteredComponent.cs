/*
 * Declares one method through which an implementer returns a System.Type value.
 */
using System;

public interface IRegisteredComponent
{
	Type GetRegisteredComponentBaseClassType();
}

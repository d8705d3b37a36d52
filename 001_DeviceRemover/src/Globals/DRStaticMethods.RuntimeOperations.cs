using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The RuntimeOperations Class handles reflection over objects (property and field dumps,
        /// late-bound calls) and typed marshalling of unmanaged memory.
        /// </summary>
        public sealed partial class RuntimeOperations
        {
            #region Nested Classes

            /// <summary>
            /// Typed wrapper around Marshal.PtrToStructure, so a structure (or formatted class) is
            /// read from unmanaged memory without a cast at every call.
            /// </summary>
            /// <typeparam name="T">The structure or formatted class to read.</typeparam>
            public sealed class GenericMarshal<T>
            {
                /// <summary>
                /// Reads a T from the memory the pointer addresses. A zero pointer throws
                /// ArgumentNullException, like the underlying Marshal call does for invalid memory.
                /// </summary>
                /// <param name="memoryPointer">The address of the data.</param>
                /// <returns>The marshalled object.</returns>
                public static T PtrToStructure(IntPtr memoryPointer)
                {
                    if (memoryPointer == IntPtr.Zero)
                        throw new ArgumentNullException("memoryPointer");

                    return (T)Marshal.PtrToStructure(memoryPointer, typeof(T));
                }
            }

            #endregion

            #region Public Methods - Object Dumps

            /// <summary>
            /// Lists the public instance properties of the object, one "Name: Value" line each, in
            /// the order the type declares them. Collections are shown by their ToString text.
            /// </summary>
            /// <param name="targetObject">The object to describe.</param>
            /// <returns>The property lines, or an empty string for a null object.</returns>
            public static string GetObjectProperties(object targetObject)
            {
                return GetObjectProperties(targetObject, false, null);
            }

            /// <summary>
            /// Lists the public instance properties of the object, one "Name: Value" line each.
            /// </summary>
            /// <param name="targetObject">The object to describe.</param>
            /// <param name="expandCollections">True lists the items of collection values on indented lines below the property; false shows a collection by its ToString text.</param>
            /// <returns>The property lines, or an empty string for a null object.</returns>
            public static string GetObjectProperties(object targetObject, bool expandCollections)
            {
                return GetObjectProperties(targetObject, expandCollections, null);
            }

            /// <summary>
            /// Lists the public instance properties of the object, one "Name: Value" line each, in
            /// the order the type declares them. Indexers are skipped. Properties whose type is one
            /// of typesToExclude (or derives from one) are left out of the list, so that handles,
            /// raw buffers or nested collections that are shown elsewhere do not clutter the dump. A
            /// property whose getter throws is listed with the not-available text.
            /// </summary>
            /// <param name="targetObject">The object to describe.</param>
            /// <param name="expandCollections">True lists the items of collection values on indented lines below the property; false shows a collection by its ToString text.</param>
            /// <param name="typesToExclude">Property types to leave out; null leaves out nothing.</param>
            /// <returns>The property lines, or an empty string for a null object.</returns>
            public static string GetObjectProperties(object targetObject, bool expandCollections, List<Type> typesToExclude)
            {
                if (targetObject == null)
                    return string.Empty;

                StringBuilder propertiesText = new StringBuilder();

                try
                {
                    foreach (PropertyInfo propertyInfo in targetObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (!propertyInfo.CanRead || propertyInfo.GetIndexParameters().Length > 0)
                            continue;

                        if (IsTypeExcluded(propertyInfo.PropertyType, typesToExclude))
                            continue;

                        object propertyValue;

                        try
                        {
                            propertyValue = propertyInfo.GetValue(targetObject, null);
                        }
                        catch
                        {
                            // For example the times of a process that has exited.
                            propertiesText.Append(propertyInfo.Name + ": " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + "\r\n");
                            continue;
                        }

                        // The runtime type may be narrower than the declared one (a property typed
                        // object that holds a handle), so it is checked as well.
                        if (propertyValue != null && IsTypeExcluded(propertyValue.GetType(), typesToExclude))
                            continue;

                        AppendMemberValue(propertiesText, propertyInfo.Name, propertyValue, expandCollections);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }

                return propertiesText.ToString();
            }

            /// <summary>
            /// Lists the public instance fields of the object (typically a native structure), one
            /// "Name: Value" line each, in declaration order. Array fields are shown as their items
            /// in braces, for example "{1, 2, 3}". Fields whose type is one of typesToExclude (or
            /// derives from one) are left out.
            /// </summary>
            /// <param name="targetObject">The object to describe.</param>
            /// <param name="typesToExclude">Field types to leave out; null leaves out nothing.</param>
            /// <returns>The field lines, or an empty string for a null object.</returns>
            public static string GetObjectFields(object targetObject, List<Type> typesToExclude)
            {
                if (targetObject == null)
                    return string.Empty;

                StringBuilder fieldsText = new StringBuilder();

                try
                {
                    foreach (FieldInfo fieldInfo in targetObject.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (IsTypeExcluded(fieldInfo.FieldType, typesToExclude))
                            continue;

                        object fieldValue;

                        try
                        {
                            fieldValue = fieldInfo.GetValue(targetObject);
                        }
                        catch
                        {
                            fieldsText.Append(fieldInfo.Name + ": " + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + "\r\n");
                            continue;
                        }

                        Array arrayValue = fieldValue as Array;

                        if (arrayValue != null)
                        {
                            List<string> itemTexts = new List<string>();
                            foreach (object arrayItem in arrayValue)
                                itemTexts.Add(arrayItem == null ? string.Empty : arrayItem.ToString());

                            fieldsText.Append(fieldInfo.Name + ": {" + string.Join(", ", itemTexts.ToArray()) + "}\r\n");
                        }
                        else
                        {
                            fieldsText.Append(fieldInfo.Name + ": " + (fieldValue == null ? string.Empty : fieldValue.ToString()) + "\r\n");
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }

                return fieldsText.ToString();
            }

            /// <summary>
            /// Returns the text of the property's Description attribute, or the not-available text
            /// when the property is null or has no description.
            /// </summary>
            /// <param name="propertyInfo">The property to read the attribute from.</param>
            /// <returns>The description text.</returns>
            public static string GetObjectPropertyDescriptionAttributeString(PropertyInfo propertyInfo)
            {
                try
                {
                    if (propertyInfo != null)
                    {
                        object[] descriptionAttributes = propertyInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                        if (descriptionAttributes.Length > 0)
                        {
                            string description = ((DescriptionAttribute)descriptionAttributes[0]).Description;

                            if (!string.IsNullOrEmpty(description))
                                return description;
                        }
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                }

                return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
            }

            /// <summary>
            /// Turns a value into display text: null gives an empty string, a byte array gives
            /// hexadecimal pairs ("01 AB"), other collections give one item per line, everything
            /// else its ToString text.
            /// </summary>
            /// <param name="targetObject">The value to show.</param>
            /// <returns>The display text.</returns>
            public static string GetStringRepresentationOfObject(object targetObject)
            {
                if (targetObject == null)
                    return string.Empty;

                try
                {
                    if (targetObject is string)
                        return (string)targetObject;

                    byte[] byteArray = targetObject as byte[];
                    if (byteArray != null)
                        return DRStaticMethods.BinaryDataOperations.ConvertByteArrayTo16HexString(byteArray);

                    IEnumerable enumerable = targetObject as IEnumerable;
                    if (enumerable != null)
                    {
                        List<string> itemTexts = new List<string>();
                        foreach (object item in enumerable)
                            itemTexts.Add(item == null ? string.Empty : item.ToString());

                        return string.Join("\r\n", itemTexts.ToArray());
                    }

                    return targetObject.ToString();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }
            }

            /// <summary>
            /// Joins the messages of the exceptions, one numbered line each, for example "1.
            /// [UnauthorizedAccessException] Access denied.". A null or empty list gives the
            /// unknown text.
            /// </summary>
            /// <param name="exceptionList">The collected exceptions.</param>
            /// <returns>The joined messages.</returns>
            public static string GetExceptionListExceptionStringDetails(List<Exception> exceptionList)
            {
                if (exceptionList == null || exceptionList.Count == 0)
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;

                StringBuilder detailsText = new StringBuilder();
                int exceptionNumber = 0;

                foreach (Exception exceptionEntry in exceptionList)
                {
                    if (exceptionEntry == null)
                        continue;

                    ++exceptionNumber;

                    if (detailsText.Length > 0)
                        detailsText.Append("\r\n");

                    detailsText.Append(exceptionNumber.ToString(CultureInfo.InvariantCulture) + ". [" + exceptionEntry.GetType().Name + "] " + exceptionEntry.Message);
                }

                if (detailsText.Length == 0)
                    return DRStaticData.WindowsEnvironment.Win32ErrorMessages.UNKNOWN_4985;

                return detailsText.ToString();
            }

            /// <summary>
            /// Tests whether the object is not null.
            /// </summary>
            /// <param name="targetObject">The object to test.</param>
            /// <returns>True for any object, false for null.</returns>
            public static bool IsObjectNotNull(object targetObject)
            {
                return targetObject != null;
            }

            #endregion

            #region Public Methods - Late-Bound Access

            /// <summary>
            /// Sets or gets a property of the object by name through reflection. The binding flags
            /// decide the access: with SetProperty the value is written, with GetProperty the
            /// current value is returned. Failures are logged and give null.
            /// </summary>
            /// <param name="targetObject">The object that owns the property.</param>
            /// <param name="propertyName">The name of the property.</param>
            /// <param name="propertyValue">The value to write (ignored when reading).</param>
            /// <param name="bindingFlags">The lookup and access flags, for example Instance | Public | SetProperty.</param>
            /// <returns>The value read with GetProperty, otherwise null.</returns>
            public static object DynamicAccessProperty(object targetObject, string propertyName, object propertyValue, BindingFlags bindingFlags)
            {
                try
                {
                    if (targetObject == null)
                        throw new ArgumentNullException("targetObject");

                    object[] arguments = ((bindingFlags & BindingFlags.SetProperty) == BindingFlags.SetProperty) ? new object[] { propertyValue } : null;

                    return targetObject.GetType().InvokeMember(propertyName, bindingFlags, null, targetObject, arguments, CultureInfo.InvariantCulture);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return null;
                }
            }

            /// <summary>
            /// Calls a method of the object by name through reflection. Failures are logged and
            /// give null.
            /// </summary>
            /// <param name="targetObject">The object that owns the method.</param>
            /// <param name="methodName">The name of the method.</param>
            /// <param name="methodParameters">The arguments; null for none.</param>
            /// <param name="bindingFlags">The lookup flags, for example Instance | Public | InvokeMethod.</param>
            /// <returns>The method's return value, or null.</returns>
            public static object DynamicInvokeMethod(object targetObject, string methodName, object[] methodParameters, BindingFlags bindingFlags)
            {
                Exception invokeException = null;
                object returnValue = InvokeMethodInternal(targetObject, methodName, methodParameters, bindingFlags, ref invokeException);

                if (invokeException != null)
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + invokeException.ToString() + "\r\n");

                return returnValue;
            }

            /// <summary>
            /// Calls a method of the object by name through reflection, also a non-public one when
            /// the flags include NonPublic (for example NotifyIcon's ShowContextMenu).
            /// </summary>
            /// <param name="targetObject">The object that owns the method.</param>
            /// <param name="methodName">The name of the method.</param>
            /// <param name="methodParameters">The arguments; null for none.</param>
            /// <param name="bindingFlags">The lookup flags, for example Instance | NonPublic.</param>
            /// <param name="invokeException">Set to the failure, or to null on success.</param>
            /// <returns>True if the method was called, false otherwise.</returns>
            public static bool DynamicInvokeMethod(object targetObject, string methodName, object[] methodParameters, BindingFlags bindingFlags, ref Exception invokeException)
            {
                invokeException = null;
                InvokeMethodInternal(targetObject, methodName, methodParameters, bindingFlags, ref invokeException);

                return invokeException == null;
            }

            /// <summary>
            /// Creates an object of the given type and copies the WMI properties of the management
            /// object onto its public writable properties and fields with the same name (for
            /// example Win32_Service's Name, State and PathName). Values are converted to the member
            /// type where possible; a member without a WMI property of its name, or whose value
            /// cannot be converted, keeps its default.
            /// </summary>
            /// <param name="managementObject">The WMI object to read, for example an event's TargetInstance.</param>
            /// <param name="targetType">The type of the object to create.</param>
            /// <param name="constructorArguments">The arguments for the type's constructor; null uses the parameterless one.</param>
            /// <returns>The filled object, or null if it could not be created.</returns>
            public static object ApplyManagagementBaseObjectToObject(ManagementBaseObject managementObject, Type targetType, object[] constructorArguments)
            {
                try
                {
                    if (managementObject == null || targetType == null)
                        return null;

                    object targetObject = Activator.CreateInstance(targetType, constructorArguments);

                    foreach (PropertyInfo propertyInfo in targetType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (!propertyInfo.CanWrite || propertyInfo.GetIndexParameters().Length > 0)
                            continue;

                        object convertedValue;
                        if (TryGetManagementValue(managementObject, propertyInfo.Name, propertyInfo.PropertyType, out convertedValue))
                        {
                            try
                            {
                                propertyInfo.SetValue(targetObject, convertedValue, null);
                            }
                            catch
                            {
                                // A setter that rejects the value leaves the default in place.
                            }
                        }
                    }

                    foreach (FieldInfo fieldInfo in targetType.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (fieldInfo.IsInitOnly)
                            continue;

                        object convertedValue;
                        if (TryGetManagementValue(managementObject, fieldInfo.Name, fieldInfo.FieldType, out convertedValue))
                            fieldInfo.SetValue(targetObject, convertedValue);
                    }

                    return targetObject;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return null;
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// True if the type is one of the excluded types or derives from (implements) one.
            /// </summary>
            private static bool IsTypeExcluded(Type memberType, List<Type> typesToExclude)
            {
                if (typesToExclude == null || memberType == null)
                    return false;

                foreach (Type excludedType in typesToExclude)
                {
                    if (excludedType != null && excludedType.IsAssignableFrom(memberType))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Appends "Name: Value" to the text. Expanded collections are written as "Name:"
            /// followed by one tab-indented line per item.
            /// </summary>
            private static void AppendMemberValue(StringBuilder targetText, string memberName, object memberValue, bool expandCollections)
            {
                if (memberValue == null)
                {
                    targetText.Append(memberName + ": \r\n");
                    return;
                }

                IEnumerable enumerable = memberValue as IEnumerable;

                if (expandCollections && enumerable != null && !(memberValue is string))
                {
                    targetText.Append(memberName + ":\r\n");

                    try
                    {
                        foreach (object item in enumerable)
                            targetText.Append("\t" + (item == null ? string.Empty : item.ToString()) + "\r\n");
                    }
                    catch
                    {
                        targetText.Append("\t" + DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING + "\r\n");
                    }

                    return;
                }

                string valueText;

                try
                {
                    valueText = memberValue.ToString();
                }
                catch
                {
                    valueText = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
                }

                targetText.Append(memberName + ": " + valueText + "\r\n");
            }

            /// <summary>
            /// Calls the method through Type.InvokeMember; the InvokeMethod flag is added so that
            /// plain lookup flags (Instance | NonPublic) are enough.
            /// </summary>
            private static object InvokeMethodInternal(object targetObject, string methodName, object[] methodParameters, BindingFlags bindingFlags, ref Exception invokeException)
            {
                try
                {
                    if (targetObject == null)
                        throw new ArgumentNullException("targetObject");

                    return targetObject.GetType().InvokeMember(methodName, bindingFlags | BindingFlags.InvokeMethod, null, targetObject, methodParameters, CultureInfo.InvariantCulture);
                }
                catch (TargetInvocationException targetInvocationException)
                {
                    // The method itself failed; its own exception is the one of interest.
                    invokeException = targetInvocationException.InnerException ?? targetInvocationException;
                    return null;
                }
                catch (Exception exceptionInfo)
                {
                    invokeException = exceptionInfo;
                    return null;
                }
            }

            /// <summary>
            /// Reads one WMI property and converts it to the member type. False when the property
            /// does not exist, is null or cannot be converted.
            /// </summary>
            private static bool TryGetManagementValue(ManagementBaseObject managementObject, string propertyName, Type memberType, out object convertedValue)
            {
                convertedValue = null;

                object managementValue;

                try
                {
                    managementValue = managementObject[propertyName];
                }
                catch
                {
                    // The WMI class has no property of this name.
                    return false;
                }

                if (managementValue == null)
                    return false;

                try
                {
                    Type targetType = Nullable.GetUnderlyingType(memberType) ?? memberType;

                    if (targetType.IsInstanceOfType(managementValue))
                    {
                        convertedValue = managementValue;
                    }
                    else if (targetType.IsEnum)
                    {
                        convertedValue = (managementValue is string)
                            ? Enum.Parse(targetType, (string)managementValue, true)
                            : Enum.ToObject(targetType, managementValue);
                    }
                    else if (targetType == typeof(string))
                    {
                        convertedValue = managementValue.ToString();
                    }
                    else
                    {
                        convertedValue = Convert.ChangeType(managementValue, targetType, CultureInfo.InvariantCulture);
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            #endregion
        }
    }
}

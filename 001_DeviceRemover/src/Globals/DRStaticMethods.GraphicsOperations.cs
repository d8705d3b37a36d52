using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The GraphicsOperations Class handles icons, bitmaps and image lists: icons of files and
        /// binaries, icon and bitmap resources of modules, conversions between bitmaps and icons,
        /// overlays, image list copies and screen or control shots.
        /// </summary>
        public sealed partial class GraphicsOperations
        {
            #region Constants

            /// <summary>
            /// LoadImage flag LR_DEFAULTCOLOR: load the image in its own colours, sized as the
            /// resource is when the width and height are 0.
            /// </summary>
            private const UInt32 LR_DEFAULTCOLOR = 0x00000000;

            #endregion

            #region Public Methods - Icons of Files and Binaries

            /// <summary>
            /// Returns the icon of an executable or other file, or of a folder or drive root. A file
            /// gives its own first icon, or the icon of its file type when it has none; a folder or a
            /// drive gives the shell's icon for it.
            /// </summary>
            /// <param name="fileName">The file, folder or drive root (e.g. "C:\").</param>
            /// <param name="defaultIcon">The icon returned when no icon can be had for the path.</param>
            /// <returns>The icon, or defaultIcon when the path is empty, missing or has no icon.</returns>
            public static Icon GetExeApplicationIcon(string fileName, Icon defaultIcon)
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName))
                        return defaultIcon;

                    Icon fileIcon = null;

                    if (File.Exists(fileName))
                    {
                        fileIcon = Icon.ExtractAssociatedIcon(fileName);
                    }
                    else if (Directory.Exists(fileName))
                    {
                        fileIcon = GetShellFileInfoIcon(fileName, DRWin32API.SHGetFileInfoFlags.SHGFI_LARGEICON, false);
                    }

                    return fileIcon ?? defaultIcon;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Getting the icon of \"" + fileName + "\" failed. Reason: " + exceptionInfo.Message);
                    return defaultIcon;
                }
            }

            /// <summary>
            /// Returns the small icon the shell associates with the file's type (its extension), which
            /// needs no existing file; when the shell gives none, the file's own associated icon.
            /// </summary>
            /// <param name="fileName">The file whose type icon is wanted.</param>
            /// <param name="defaultIcon">The icon returned when no icon can be had.</param>
            /// <returns>The icon, or defaultIcon.</returns>
            public static Icon GetFileObjectAssociatedIcon(string fileName, Icon defaultIcon)
            {
                if (string.IsNullOrEmpty(fileName))
                    return defaultIcon;

                Icon fileIcon = null;

                try
                {
                    fileIcon = GetShellFileInfoIcon(fileName, DRWin32API.SHGetFileInfoFlags.SHGFI_SMALLICON, true);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The shell gave no type icon for \"" + fileName + "\". Reason: " + exceptionInfo.Message);
                }

                if (fileIcon == null)
                {
                    try
                    {
                        if (File.Exists(fileName))
                            fileIcon = Icon.ExtractAssociatedIcon(fileName);
                    }
                    catch (Exception exceptionInfo)
                    {
                        DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Getting the icon of \"" + fileName + "\" failed. Reason: " + exceptionInfo.Message);
                    }
                }

                return fileIcon ?? defaultIcon;
            }

            /// <summary>
            /// Returns the first icon stored in a binary image (an .exe, .dll or .cpl file), large or
            /// small, from its icon resources.
            /// </summary>
            /// <param name="binaryFileName">The binary file.</param>
            /// <param name="smallIcon">True for the small (menu size) icon, false for the large one.</param>
            /// <returns>The icon, or null when the file holds no icon or cannot be read.</returns>
            public static Icon GetIconFromBinaryFileImage(string binaryFileName, bool smallIcon)
            {
                IntPtr largeIconHandle = IntPtr.Zero;
                IntPtr smallIconHandle = IntPtr.Zero;

                try
                {
                    if (string.IsNullOrEmpty(binaryFileName) || !File.Exists(binaryFileName))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, binaryFileName);

                    UInt32 extractedCount = DRWin32API.Shell32API.ExtractIconEx(binaryFileName, 0, out largeIconHandle, out smallIconHandle, 1);
                    IntPtr iconHandle = smallIcon ? smallIconHandle : largeIconHandle;

                    if (extractedCount == 0 || iconHandle == IntPtr.Zero)
                        return null;

                    return IconFromHandleCopy(iconHandle);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Extracting the first icon of \"" + binaryFileName + "\" failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
                finally
                {
                    DestroyIconHandle(largeIconHandle);
                    DestroyIconHandle(smallIconHandle);
                }
            }

            /// <summary>
            /// Returns the application icon of a binary file: its first icon, or the icon of its
            /// file type when it holds none.
            /// </summary>
            /// <param name="binaryFileName">The binary file, e.g. a control panel item (.cpl).</param>
            /// <param name="lastException">Receives the reason when no icon can be had.</param>
            /// <returns>The icon, or null when there is none.</returns>
            public static Icon GetAppFirstIconForBinaryFile(string binaryFileName, ref Exception lastException)
            {
                try
                {
                    if (string.IsNullOrEmpty(binaryFileName) || !File.Exists(binaryFileName))
                        throw new FileNotFoundException(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message, binaryFileName);

                    Icon fileIcon = Icon.ExtractAssociatedIcon(binaryFileName);
                    if (fileIcon == null)
                        throw new Win32Exception(1813 /* ERROR_RESOURCE_TYPE_NOT_FOUND */);

                    return fileIcon;
                }
                catch (Exception exceptionInfo)
                {
                    lastException = exceptionInfo;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Getting the application icon of \"" + binaryFileName + "\" failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            #endregion

            #region Public Methods - Resources of Modules

            /// <summary>
            /// Loads an icon, cursor or bitmap resource by its ordinal number from a binary (loaded
            /// as a data file, so none of its code runs).
            /// </summary>
            /// <param name="binaryFileName">The binary; a bare name is searched for as Windows searches DLLs.</param>
            /// <param name="imageType">The resource kind (icon, cursor or bitmap).</param>
            /// <param name="ordinalNumber">The resource's ordinal number.</param>
            /// <returns>A Bitmap for a bitmap resource, an Icon otherwise; null when the resource cannot be loaded.</returns>
            public static object GetImageResourceFromBinaryByOrdinalNumber(string binaryFileName, DRWin32API.LoadImageImageType imageType, int ordinalNumber)
            {
                Exception ignoredException = null;
                return GetImageResourceFromBinaryByOrdinalNumber(binaryFileName, imageType, ordinalNumber, ref ignoredException);
            }

            /// <summary>
            /// Loads an icon, cursor or bitmap resource by its ordinal number from a binary (loaded
            /// as a data file, so none of its code runs).
            /// </summary>
            /// <param name="binaryFileName">The binary; a bare name is searched for as Windows searches DLLs.</param>
            /// <param name="imageType">The resource kind (icon, cursor or bitmap).</param>
            /// <param name="ordinalNumber">The resource's ordinal number.</param>
            /// <param name="lastException">Receives the reason when the resource cannot be loaded.</param>
            /// <returns>A Bitmap for a bitmap resource, an Icon otherwise; null when the resource cannot be loaded.</returns>
            public static object GetImageResourceFromBinaryByOrdinalNumber(string binaryFileName, DRWin32API.LoadImageImageType imageType, int ordinalNumber, ref Exception lastException)
            {
                IntPtr moduleHandle = IntPtr.Zero;
                IntPtr imageHandle = IntPtr.Zero;

                try
                {
                    imageHandle = LoadImageResource(binaryFileName, imageType, ordinalNumber, out moduleHandle);

                    // A cursor handle is an icon handle as well, so icons and cursors both come
                    // back as an Icon.
                    if (imageType == DRWin32API.LoadImageImageType.IMAGE_BITMAP)
                        return Image.FromHbitmap(imageHandle);

                    return IconFromHandleCopy(imageHandle);
                }
                catch (Exception exceptionInfo)
                {
                    lastException = exceptionInfo;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Loading image resource #" + ordinalNumber + " from \"" + binaryFileName + "\" failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
                finally
                {
                    ReleaseImageResource(imageType, imageHandle, moduleHandle);
                }
            }

            /// <summary>
            /// Loads a bitmap resource by its ID from a module (loaded as a data file) and makes the
            /// given colour transparent.
            /// </summary>
            /// <param name="moduleName">The module; a bare name is searched for as Windows searches DLLs.</param>
            /// <param name="imageResourceID">The bitmap resource's ID.</param>
            /// <param name="transparentColor">The colour of the bitmap to make transparent.</param>
            /// <param name="lastException">Receives the reason when the bitmap cannot be loaded.</param>
            /// <returns>The bitmap, or null when it cannot be loaded.</returns>
            public static Image GetBitmapFromModuleByImageResourceID(string moduleName, int imageResourceID, Color transparentColor, ref Exception lastException)
            {
                IntPtr moduleHandle = IntPtr.Zero;
                IntPtr bitmapHandle = IntPtr.Zero;

                try
                {
                    bitmapHandle = LoadImageResource(moduleName, DRWin32API.LoadImageImageType.IMAGE_BITMAP, imageResourceID, out moduleHandle);

                    Bitmap moduleBitmap = Image.FromHbitmap(bitmapHandle);
                    moduleBitmap.MakeTransparent(transparentColor);
                    return moduleBitmap;
                }
                catch (Exception exceptionInfo)
                {
                    lastException = exceptionInfo;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Loading bitmap resource #" + imageResourceID + " from \"" + moduleName + "\" failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
                finally
                {
                    ReleaseImageResource(DRWin32API.LoadImageImageType.IMAGE_BITMAP, bitmapHandle, moduleHandle);
                }
            }

            #endregion

            #region Public Methods - Conversions

            /// <summary>
            /// Makes an icon of a bitmap, at the bitmap's size.
            /// </summary>
            /// <param name="sourceBitmap">The bitmap.</param>
            /// <returns>The icon, or null when the bitmap is null or cannot be converted.</returns>
            public static Icon GetIconFromBitmap(Bitmap sourceBitmap)
            {
                if (sourceBitmap == null)
                    return null;

                IntPtr iconHandle = IntPtr.Zero;

                try
                {
                    // GetHicon creates an icon handle that Icon.FromHandle does not own; the copy
                    // owns its own handle, so the created one is destroyed here.
                    iconHandle = sourceBitmap.GetHicon();
                    return IconFromHandleCopy(iconHandle);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Converting a bitmap to an icon failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
                finally
                {
                    DestroyIconHandle(iconHandle);
                }
            }

            /// <summary>
            /// Makes an icon of any image, at the image's size.
            /// </summary>
            /// <param name="sourceImage">The image.</param>
            /// <returns>The icon, or null when the image is null or cannot be converted.</returns>
            public static Icon GetIconFromImage(Image sourceImage)
            {
                if (sourceImage == null)
                    return null;

                Bitmap sourceBitmap = sourceImage as Bitmap;
                if (sourceBitmap != null)
                    return GetIconFromBitmap(sourceBitmap);

                try
                {
                    using (Bitmap convertedBitmap = new Bitmap(sourceImage))
                    {
                        return GetIconFromBitmap(convertedBitmap);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Converting an image to an icon failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            /// <summary>
            /// Returns a copy of the bitmap with its background colour (the colour of its lower left
            /// pixel) made transparent; the source bitmap is left as it is.
            /// </summary>
            /// <param name="sourceBitmap">The bitmap.</param>
            /// <returns>The transparent copy, or null when the bitmap is null or cannot be copied.</returns>
            public static Bitmap CloneBitmapAndMakeTransparent(Bitmap sourceBitmap)
            {
                if (sourceBitmap == null)
                    return null;

                try
                {
                    Bitmap transparentBitmap = new Bitmap(sourceBitmap);
                    transparentBitmap.MakeTransparent();
                    return transparentBitmap;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Making a transparent bitmap copy failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            /// <summary>
            /// Draws an overlay (a status badge) of the given size into the lower right corner of a
            /// copy of the base image and returns the result as an icon. The images passed in are
            /// left as they are.
            /// </summary>
            /// <param name="baseImage">The image to put the badge on; when null, the badge is drawn on an empty small icon.</param>
            /// <param name="overlayImage">The badge, scaled to overlayWidth x overlayHeight.</param>
            /// <param name="overlayWidth">The badge's width in pixels.</param>
            /// <param name="overlayHeight">The badge's height in pixels.</param>
            /// <returns>The icon, or null when it cannot be drawn.</returns>
            public static Icon CreateOverlayIcon(Bitmap baseImage, Bitmap overlayImage, int overlayWidth, int overlayHeight)
            {
                try
                {
                    Size iconSize = baseImage != null ? baseImage.Size : SystemInformation.SmallIconSize;

                    using (Bitmap overlayBitmap = new Bitmap(iconSize.Width, iconSize.Height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics overlayGraphics = Graphics.FromImage(overlayBitmap))
                        {
                            overlayGraphics.Clear(Color.Transparent);
                            overlayGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                            if (baseImage != null)
                                overlayGraphics.DrawImage(baseImage, 0, 0, iconSize.Width, iconSize.Height);

                            if (overlayImage != null && overlayWidth > 0 && overlayHeight > 0)
                                overlayGraphics.DrawImage(overlayImage, iconSize.Width - overlayWidth, iconSize.Height - overlayHeight, overlayWidth, overlayHeight);
                        }

                        return GetIconFromBitmap(overlayBitmap);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Creating an overlay icon failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            /// <summary>
            /// Changes the brightness of a bitmap by the translation row of a colour matrix: the same
            /// amount is added to the red, green and blue of every pixel, each clamped to 0..255, and
            /// alpha is kept. The matrix is applied to the pixel data directly, so the clamping is
            /// the same wherever GDI+ runs. The bitmap is replaced by the adjusted one and the old
            /// one is disposed; on failure it is left as it is.
            /// </summary>
            /// <param name="targetBitmap">The bitmap to adjust.</param>
            /// <param name="brightness">The amount, from -255 (black) to 255 (white); 0 changes nothing.</param>
            public static void AdjustBitmapBrightnessMatrix(ref Bitmap targetBitmap, int brightness)
            {
                if (targetBitmap == null)
                    return;

                Bitmap adjustedBitmap = null;

                try
                {
                    int brightnessOffset = Math.Max(-255, Math.Min(255, brightness));

                    adjustedBitmap = new Bitmap(targetBitmap.Width, targetBitmap.Height, PixelFormat.Format32bppArgb);
                    using (Graphics adjustedGraphics = Graphics.FromImage(adjustedBitmap))
                    {
                        adjustedGraphics.DrawImage(targetBitmap, new Rectangle(0, 0, targetBitmap.Width, targetBitmap.Height));
                    }

                    Rectangle bitmapArea = new Rectangle(0, 0, adjustedBitmap.Width, adjustedBitmap.Height);
                    BitmapData pixelData = adjustedBitmap.LockBits(bitmapArea, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    try
                    {
                        int byteCount = Math.Abs(pixelData.Stride) * pixelData.Height;
                        byte[] pixelBytes = new byte[byteCount];
                        Marshal.Copy(pixelData.Scan0, pixelBytes, 0, byteCount);

                        // Format32bppArgb is stored as B, G, R, A; every fourth byte (alpha) is kept.
                        for (int byteIndex = 0; byteIndex < byteCount; byteIndex++)
                        {
                            if ((byteIndex & 3) == 3)
                                continue;

                            pixelBytes[byteIndex] = (byte)Math.Max(0, Math.Min(255, pixelBytes[byteIndex] + brightnessOffset));
                        }

                        Marshal.Copy(pixelBytes, 0, pixelData.Scan0, byteCount);
                    }
                    finally
                    {
                        adjustedBitmap.UnlockBits(pixelData);
                    }

                    Bitmap originalBitmap = targetBitmap;
                    targetBitmap = adjustedBitmap;
                    adjustedBitmap = null;
                    originalBitmap.Dispose();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Adjusting the bitmap brightness failed. Reason: " + exceptionInfo.Message);
                }
                finally
                {
                    if (adjustedBitmap != null)
                        adjustedBitmap.Dispose();
                }
            }

            #endregion

            #region Public Methods - Image Lists

            /// <summary>
            /// Returns a new image list with the same settings and copies of all images under the
            /// same keys, so the copy can be used and disposed apart from the source.
            /// </summary>
            /// <param name="sourceImageList">The image list to copy.</param>
            /// <returns>The copy, or null when the source is null.</returns>
            public static ImageList CloneImageList(ImageList sourceImageList)
            {
                if (sourceImageList == null)
                    return null;

                ImageList clonedImageList = new ImageList();
                clonedImageList.ColorDepth = sourceImageList.ColorDepth;
                clonedImageList.ImageSize = sourceImageList.ImageSize;
                clonedImageList.TransparentColor = sourceImageList.TransparentColor;

                try
                {
                    for (int imageIndex = 0; imageIndex < sourceImageList.Images.Count; imageIndex++)
                    {
                        // The indexer hands out a new bitmap for each image, which the copy keeps.
                        Image sourceImage = sourceImageList.Images[imageIndex];
                        string imageKey = imageIndex < sourceImageList.Images.Keys.Count ? sourceImageList.Images.Keys[imageIndex] : null;

                        if (string.IsNullOrEmpty(imageKey))
                            clonedImageList.Images.Add(sourceImage);
                        else
                            clonedImageList.Images.Add(imageKey, sourceImage);
                    }
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Copying an image list failed after " + clonedImageList.Images.Count + " images. Reason: " + exceptionInfo.Message);
                }

                return clonedImageList;
            }

            /// <summary>
            /// Disposes the images of an image list and empties it; the image list itself stays
            /// usable.
            /// </summary>
            /// <param name="targetImageList">The image list; null is ignored.</param>
            public static void DisposeImageListImages(ImageList targetImageList)
            {
                if (targetImageList == null)
                    return;

                try
                {
                    for (int imageIndex = 0; imageIndex < targetImageList.Images.Count; imageIndex++)
                    {
                        Image listImage = targetImageList.Images[imageIndex];
                        if (listImage != null)
                            listImage.Dispose();
                    }

                    targetImageList.Images.Clear();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Disposing the images of an image list failed. Reason: " + exceptionInfo.Message);
                }
            }

            #endregion

            #region Public Methods - Screen and Control Shots

            /// <summary>
            /// Captures the screen that holds the active form (or, without one, the mouse pointer).
            /// </summary>
            /// <returns>The screen's picture, or null when it cannot be captured.</returns>
            public static Bitmap CaptureCurrentScreen()
            {
                Bitmap screenBitmap = null;

                try
                {
                    Form activeForm = Form.ActiveForm;
                    Screen currentScreen = activeForm != null ? Screen.FromControl(activeForm) : Screen.FromPoint(Cursor.Position);
                    Rectangle screenBounds = currentScreen.Bounds;

                    screenBitmap = new Bitmap(screenBounds.Width, screenBounds.Height, PixelFormat.Format32bppArgb);
                    using (Graphics screenGraphics = Graphics.FromImage(screenBitmap))
                    {
                        screenGraphics.CopyFromScreen(screenBounds.Location, Point.Empty, screenBounds.Size, CopyPixelOperation.SourceCopy);
                    }

                    return screenBitmap;
                }
                catch (Exception exceptionInfo)
                {
                    if (screenBitmap != null)
                        screenBitmap.Dispose();

                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Capturing the screen failed. Reason: " + exceptionInfo.Message);
                    return null;
                }
            }

            /// <summary>
            /// Draws a control (a form with its frame) into a new bitmap of the control's size.
            /// </summary>
            /// <param name="sourceControl">The control or form.</param>
            /// <param name="controlBitmap">Receives the picture; null on failure.</param>
            /// <param name="bitmapMemorySize">Receives the picture's pixel memory size in bytes; 0 on failure.</param>
            /// <param name="lastException">Receives the reason on failure; null on success.</param>
            /// <returns>True when the picture was made, false otherwise.</returns>
            public static bool ScreenshotFromControl(Control sourceControl, out Bitmap controlBitmap, out long bitmapMemorySize, out Exception lastException)
            {
                controlBitmap = null;
                bitmapMemorySize = 0;
                lastException = null;

                Bitmap shotBitmap = null;

                try
                {
                    if (sourceControl == null)
                        throw new ArgumentNullException("sourceControl");

                    if (sourceControl.Width <= 0 || sourceControl.Height <= 0)
                        throw new InvalidOperationException("The control \"" + sourceControl.Name + "\" has no visible area.");

                    shotBitmap = new Bitmap(sourceControl.Width, sourceControl.Height, PixelFormat.Format32bppArgb);
                    sourceControl.DrawToBitmap(shotBitmap, new Rectangle(0, 0, sourceControl.Width, sourceControl.Height));

                    bitmapMemorySize = (long)shotBitmap.Width * shotBitmap.Height * (Image.GetPixelFormatSize(shotBitmap.PixelFormat) / 8);
                    controlBitmap = shotBitmap;
                    shotBitmap = null;

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    lastException = exceptionInfo;
                    bitmapMemorySize = 0;
                    DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Making a screenshot of a control failed. Reason: " + exceptionInfo.Message);
                    return false;
                }
                finally
                {
                    if (shotBitmap != null)
                        shotBitmap.Dispose();
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Asks the shell for the icon of a path (SHGetFileInfo with SHGFI_ICON).
            /// </summary>
            /// <param name="path">The file, folder or drive.</param>
            /// <param name="sizeFlag">SHGFI_LARGEICON or SHGFI_SMALLICON.</param>
            /// <param name="byFileType">True to get the icon of the path's type without touching the file (SHGFI_USEFILEATTRIBUTES).</param>
            /// <returns>A copy of the shell's icon, or null when the shell gives none.</returns>
            private static Icon GetShellFileInfoIcon(string path, DRWin32API.SHGetFileInfoFlags sizeFlag, bool byFileType)
            {
                DRWin32API.SHFILEINFO fileInfo = new DRWin32API.SHFILEINFO();
                DRWin32API.SHGetFileInfoFlags flags = DRWin32API.SHGetFileInfoFlags.SHGFI_ICON | sizeFlag;
                UInt32 fileAttributes = 0;

                if (byFileType)
                {
                    flags |= DRWin32API.SHGetFileInfoFlags.SHGFI_USEFILEATTRIBUTES;
                    fileAttributes = (UInt32)FileAttributes.Normal;
                }

                IntPtr result = DRWin32API.Shell32API.SHGetFileInfo(path, fileAttributes, ref fileInfo, Convert.ToUInt32(Marshal.SizeOf(fileInfo)), flags);
                if (result == IntPtr.Zero || fileInfo.hIcon == IntPtr.Zero)
                    return null;

                try
                {
                    return IconFromHandleCopy(fileInfo.hIcon);
                }
                finally
                {
                    DestroyIconHandle(fileInfo.hIcon);
                }
            }

            /// <summary>
            /// Loads a module as a data file and an image resource from it by ordinal. The caller
            /// releases both handles with ReleaseImageResource.
            /// </summary>
            /// <exception cref="Win32Exception">The module or the resource cannot be loaded.</exception>
            private static IntPtr LoadImageResource(string moduleName, DRWin32API.LoadImageImageType imageType, int ordinalNumber, out IntPtr moduleHandle)
            {
                if (string.IsNullOrEmpty(moduleName))
                    throw new ArgumentNullException("moduleName");

                moduleHandle = DRWin32API.Kernel32API.LoadLibraryExSafe(moduleName, IntPtr.Zero, DRWin32API.LoadLibraryFlags.LOAD_LIBRARY_AS_DATAFILE);
                if (moduleHandle == IntPtr.Zero)
                {
                    int loadError = Marshal.GetLastWin32Error();
                    throw new Win32Exception(loadError, "The module \"" + moduleName + "\" could not be loaded: " + new Win32Exception(loadError).Message);
                }

                // The ordinal is passed as MAKEINTRESOURCE: the number itself in the name pointer.
                IntPtr imageHandle = DRWin32API.User32API.LoadImage(moduleHandle, new IntPtr(ordinalNumber), imageType, 0, 0, LR_DEFAULTCOLOR);
                if (imageHandle == IntPtr.Zero)
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                return imageHandle;
            }

            /// <summary>
            /// Releases an image loaded by LoadImageResource (the bitmap or icon handle) and its module.
            /// </summary>
            private static void ReleaseImageResource(DRWin32API.LoadImageImageType imageType, IntPtr imageHandle, IntPtr moduleHandle)
            {
                try
                {
                    if (imageHandle != IntPtr.Zero)
                    {
                        if (imageType == DRWin32API.LoadImageImageType.IMAGE_BITMAP)
                            DRWin32API.Gdi32API.DeleteObject(imageHandle);
                        else
                            DRWin32API.User32API.DestroyIcon(imageHandle);
                    }
                }
                catch
                {
                    // The handle is lost; nothing more can be done with it.
                }

                try
                {
                    if (moduleHandle != IntPtr.Zero)
                        DRWin32API.Kernel32API.FreeLibrary(moduleHandle);
                }
                catch
                {
                    // The module stays mapped until the process ends.
                }
            }

            /// <summary>
            /// Returns an Icon that owns its own copy of an icon handle, so the handle passed in can
            /// be destroyed by the caller.
            /// </summary>
            private static Icon IconFromHandleCopy(IntPtr iconHandle)
            {
                using (Icon handleIcon = Icon.FromHandle(iconHandle))
                {
                    return handleIcon.Clone() as Icon;
                }
            }

            /// <summary>
            /// Destroys an icon handle; failures are ignored (the handle is then left to the system).
            /// </summary>
            private static void DestroyIconHandle(IntPtr iconHandle)
            {
                if (iconHandle == IntPtr.Zero)
                    return;

                try
                {
                    DRWin32API.User32API.DestroyIcon(iconHandle);
                }
                catch
                {
                    // The stand-in or the system may not know the handle; it is left as it is.
                }
            }

            #endregion
        }
    }
}

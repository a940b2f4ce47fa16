/*
 * Wraps a native polygon clipping library, imported from LORDERIA.PolygonClipper.dll, together
 * with C runtime fopen/fclose for file I/O. Single-contour gpc_polygon structures are built in
 * CoTaskMem from managed points. Native results are turned back into closed polyline entities made
 * through the IEntityCreate given to EtyCreate. Static state implements a running union: the first
 * contour passed to AddContourToPolygon becomes thickLinePoly, each later contour is unioned into
 * it, and EndPolygon converts, frees and resets it. Two allocators are involved, so
 * streamPolyNative records which one owns thickLinePoly. Because all state is static, only one
 * running polygon exists per process.
 */
using System;
using System.Runtime.InteropServices;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary
{
    public class LORDERIAClipperGPC
    {
        /// <summary>
        /// Used by gpc_polygon_ToPolygons to create POLYLINE entities. It stays null until
        /// EtyCreate is set, so set it before EndPolygon.
        /// </summary>
        static IEntityCreate iEtyCreate = null;

        #region Imported Methods

        /// <summary>
        /// These C runtime functions give the FILE pointer that gpc_read_polygon and
        /// gpc_write_polygon take.
        /// </summary>
        [DllImport("msvcr71.dll", EntryPoint = "fclose")]
        public static extern void fclose([In] System.IntPtr fp);

        [DllImport("msvcr71.dll", EntryPoint = "fopen")]
        public static extern System.IntPtr fopen([In] string filename,[In] string mode);

        [DllImport("msvcr71.dll", EntryPoint = "fputc")]
        public static extern int fputc([In] int c, [In] System.IntPtr fp);

        /// <summary>
        /// The gpc_free functions release structures the native library filled, such as clip
        /// results. Polygons built here in CoTaskMem go through Free_gpc_polygon instead, and
        /// FreeStreamPolygon picks between the two.
        /// </summary>
        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_free_polygon")]
        public static extern void gpc_free_polygon([In] ref gpc_polygon polygon);

        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_free_tristrip")]
        public static extern void gpc_free_tristrip([In] ref gpc_tristrip tristrip);

        /// <summary>
        /// The native code fills result_polygon, and the caller takes ownership of what it
        /// allocates there.
        /// </summary>
        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_polygon_clip")]
        public static extern void gpc_polygon_clip([In] EN_ClipperOperation set_operation,
          [In] ref gpc_polygon subject_polygon,
          [In] ref gpc_polygon clip_polygon,
          [In][Out] ref gpc_polygon result_polygon);

        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_polygon_to_tristrip")]
        public static extern void gpc_polygon_to_tristrip([In] ref gpc_polygon polygon,
          [In][Out] ref gpc_tristrip tristrip);

        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_read_polygon")]
        public static extern void gpc_read_polygon([In] System.IntPtr fp,
          [In] int read_hole_flags,
          [In][Out] ref gpc_polygon polygon);

        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_tristrip_clip")]
        public static extern void gpc_tristrip_clip([In] EN_ClipperOperation set_operation,
          [In] ref gpc_polygon subject_polygon,
          [In] ref gpc_polygon clip_polygon,
          [In][Out] ref gpc_tristrip result_tristrip);

        [DllImport("LORDERIA.PolygonClipper.dll", EntryPoint = "gpc_write_polygon")]
        public static extern void gpc_write_polygon([In] System.IntPtr fp,
          [In] int write_hole_flags,
          [In] ref gpc_polygon polygon);

        private enum gpc_op
        {
            GPC_DIFF,
            GPC_INT,
            GPC_XOR,
            GPC_UNION
        }

        /// <summary>
        /// These layouts are passed by ref to native code, so field order and types must stay as
        /// they are. hole points to num_contours ints, and contour points to num_contours
        /// consecutive gpc_vertex_list entries.
        /// </summary>
        public struct gpc_polygon
        {
            public int num_contours;
            public IntPtr hole;
            public IntPtr contour;
        }

        public struct gpc_tristrip
        {
            public int num_strips;
            public IntPtr strip;
        };

        public struct gpc_vertex
        {
            public double x;
            public double y;
        }

        /// <summary>
        /// vertex points to num_vertices consecutive gpc_vertex values of two doubles each.
        /// </summary>
        public struct gpc_vertex_list
        {
            public int num_vertices;
            public IntPtr vertex;
        }

        #endregion

        /// <summary>
        /// The first call after a reset converts the contour into thickLinePoly in CoTaskMem. Later
        /// calls union the contour with the running polygon; Clip frees the previous one, and its
        /// result replaces it.
        /// </summary>
        public static void AddContourToPolygon(LORDERIAPointEx[] contour)
        {
            if (streamPolyActive)
            {
                LORDERIAClipperGPC.thickLinePoly =
                    Clip(EN_ClipperOperation.Union, contour, thickLinePoly);
                // This is set only after Clip returns, because Clip frees the old running polygon
                // through FreeStreamPolygon. That call must still see the allocator that made it:
                // CoTaskMem after the first contour, native after any union.
                streamPolyNative = true;
            }
            else
            {
                thickLinePoly = PolygonTo_gpc_polygon(contour);
                streamPolyActive = true;
            }
        }

        /// <summary>
        /// Same flow as the array overload, for a quadrilateral given as four corners in order.
        /// </summary>
        public static void AddContourToPolygon(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4)
        {
            if (streamPolyActive)
            {
                thickLinePoly =
                    Clip(EN_ClipperOperation.Union, p1, p2, p3, p4, thickLinePoly);
                streamPolyNative = true;
            }
            else
            {
                thickLinePoly = PolygonTo_gpc_polygon(p1, p2, p3, p4);
                streamPolyActive = true;
            }
        }

        /// <summary>
        /// Builds the subject in CoTaskMem and clips it against gpc_clip_polygon. It frees the
        /// subject with Free_gpc_polygon and the clip polygon with FreeStreamPolygon. The caller's
        /// copy of gpc_clip_polygon is therefore released and must be replaced by the returned
        /// result.
        /// </summary>
        private static gpc_polygon Clip(EN_ClipperOperation operation,
            LORDERIAPointEx[] subject_polygon, gpc_polygon gpc_clip_polygon)
        {
            gpc_polygon result_polygon = new gpc_polygon();
            // The native clip writes into this, starting from zero contours and null pointers.
            result_polygon = default(gpc_polygon);
            gpc_polygon gpc_ss_polygon =
                LORDERIAClipperGPC.PolygonTo_gpc_polygon(subject_polygon);
            LORDERIAClipperGPC.gpc_polygon_clip(operation,
                ref gpc_ss_polygon, ref gpc_clip_polygon, ref result_polygon);
            LORDERIAClipperGPC.Free_gpc_polygon(gpc_ss_polygon);
            FreeStreamPolygon(gpc_clip_polygon);
            return result_polygon;
        }

        /// <summary>
        /// Same as the array overload, with the subject built from four corners.
        /// </summary>
        private static gpc_polygon Clip(
            EN_ClipperOperation operation, LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4,
            gpc_polygon gpc_clip_polygon)
        {
            gpc_polygon result_polygon = new gpc_polygon();
            result_polygon = default(gpc_polygon);
            gpc_polygon gpc_ss_polygon =
                LORDERIAClipperGPC.PolygonTo_gpc_polygon(p1, p2, p3, p4);
            LORDERIAClipperGPC.gpc_polygon_clip(operation,
                ref gpc_ss_polygon, ref gpc_clip_polygon, ref result_polygon);
            LORDERIAClipperGPC.Free_gpc_polygon(gpc_ss_polygon);
            FreeStreamPolygon(gpc_clip_polygon);
            return result_polygon;
        }

        /// <summary>
        /// Converts the running polygon to closed polylines, frees it with its allocator and clears
        /// both flags, so the next contour starts a new polygon. Example: after three contours, the
        /// first was CoTaskMem and the two unions were native, so the final free is native. With no
        /// contours the result is an empty array.
        /// </summary>
        public static LORDERIAEntity[] EndPolygon()
        {
            LORDERIAEntity[] thickLines =
                LORDERIAClipperGPC.gpc_polygon_ToPolygons(thickLinePoly);
            FreeStreamPolygon(thickLinePoly);
            streamPolyActive = false;
            streamPolyNative = false;
            return thickLines;
        }

        /// <summary>
        /// Frees the running polygon with the allocator that produced it.
        /// </summary>
        private static void FreeStreamPolygon(gpc_polygon polygon)
        {
            // When false, the polygon was built by PolygonTo_gpc_polygon in CoTaskMem.
            if (streamPolyNative)
                gpc_free_polygon(ref polygon);
            else
                Free_gpc_polygon(polygon);
        }

        /// <summary>
        /// Frees the hole buffer and each contour's vertex buffer, reading the contour entries in
        /// order. Use it only for polygons built by PolygonTo_gpc_polygon.
        /// </summary>
        public static void Free_gpc_polygon(gpc_polygon gpc_pol)
        {
            LORDERIAClipperGPC.gpc_polygon gpc_polygon = gpc_pol;
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(gpc_polygon.hole);
            IntPtr gpc_contour = gpc_polygon.contour;
            for (int i = 0; i < gpc_polygon.num_contours; i++)
            {
                LORDERIAClipperGPC.gpc_vertex_list gpc_contour_vertivces =
                    (LORDERIAClipperGPC.gpc_vertex_list)System.Runtime.InteropServices.Marshal.PtrToStructure(gpc_contour,
                    typeof(LORDERIAClipperGPC.gpc_vertex_list));
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(gpc_contour_vertivces.vertex);
                // Steps to the next contour.
                gpc_contour = (IntPtr)((long)gpc_contour + System.Runtime.InteropServices.Marshal.SizeOf(gpc_contour_vertivces));
            }
        }

        /// <summary>
        /// Produces one closed polyline per contour and copies every vertex. Hole flags are not
        /// read, so holes come out as ordinary closed polylines. The input is left allocated.
        /// iEtyCreate must return a LORDERIAPolyLine for POLYLINE.
        /// </summary>
        public static LORDERIAEntity[] gpc_polygon_ToPolygons(gpc_polygon gpc_polygon)
        {
            int NumberOfPolygons = gpc_polygon.num_contours;
            LORDERIAEntity[] output = new LORDERIAEntity[NumberOfPolygons];
            IntPtr gpc_contour = gpc_polygon.contour;
            for (int i = 0; i < NumberOfPolygons; i++)
            {
                LORDERIAPolyLine polyLine = (LORDERIAPolyLine)iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                LORDERIAClipperGPC.gpc_vertex_list gpc_contour_vertivces =
                    (LORDERIAClipperGPC.gpc_vertex_list)System.Runtime.InteropServices.Marshal.PtrToStructure(gpc_contour,
                    typeof(LORDERIAClipperGPC.gpc_vertex_list));
                int NumberOfVertices = gpc_contour_vertivces.num_vertices;
                IntPtr gpc_vertex = gpc_contour_vertivces.vertex;
                for (int j = 0; j < NumberOfVertices; j++)
                {
                    LORDERIAVertex vertex = new LORDERIAVertex();
                    LORDERIAClipperGPC.gpc_vertex gpc_contour_vertex =
                        (LORDERIAClipperGPC.gpc_vertex)System.Runtime.InteropServices.Marshal.PtrToStructure(gpc_vertex,
                        typeof(LORDERIAClipperGPC.gpc_vertex));
                    vertex.Vertex.X = gpc_contour_vertex.x;
                    vertex.Vertex.Y = gpc_contour_vertex.y;
                    // Advances by Marshal.SizeOf of gpc_vertex, 16 bytes for two doubles, to reach
                    // the next vertex.
                    gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(gpc_contour_vertex));
                    polyLine.AddVertex(ref vertex);
                }
                // Advances by the size of one gpc_vertex_list entry to the next contour.
                gpc_contour = (IntPtr)((long)gpc_contour + System.Runtime.InteropServices.Marshal.SizeOf(gpc_contour_vertivces));
                polyLine.Flag = (int)EN_PolyLineFlag.CLOSED;
                output[i] = polyLine;
            }
            return output;
        }

        /// <summary>
        /// Replaces the running polygon with an empty one. It neither frees the previous polygon
        /// nor changes either flag.
        /// </summary>
        public static void InitPolygon()
        {
            thickLinePoly = new gpc_polygon();
        }

        /// <summary>
        /// Allocates a one-int hole buffer holding 0, meaning not a hole, one gpc_vertex_list entry
        /// and a vertex buffer, all in CoTaskMem. Example: four points give a 64-byte vertex
        /// buffer. The caller owns the result and releases it with Free_gpc_polygon.
        /// </summary>
        public static LORDERIAClipperGPC.gpc_polygon PolygonTo_gpc_polygon(LORDERIAPointEx[] vertices)
        {
            LORDERIAClipperGPC.gpc_polygon gpc_pol = new gpc_polygon();
            gpc_pol.num_contours = 1;
            int[] hole = new int[] { 0 };
            gpc_pol.hole =
                System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                System.Runtime.InteropServices.Marshal.SizeOf(hole[0]));
            System.Runtime.InteropServices.Marshal.Copy(
                hole, 0, gpc_pol.hole, 1);
            gpc_pol.contour = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                System.Runtime.InteropServices.Marshal.SizeOf(new gpc_vertex_list()));
            IntPtr gpc_contour = gpc_pol.contour;
            gpc_vertex_list gpc_contour_vertices = new gpc_vertex_list();
            gpc_contour_vertices.num_vertices = vertices.Length;
            gpc_contour_vertices.vertex =
                System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                vertices.Length * System.Runtime.InteropServices.Marshal.SizeOf(new gpc_vertex()));
            IntPtr gpc_vertex = gpc_contour_vertices.vertex;
            for (int i = 0; i < vertices.Length; i++)
            {
                LORDERIAClipperGPC.gpc_vertex vertex = new gpc_vertex();
                vertex.x = vertices[i].X;
                vertex.y = vertices[i].Y;

                System.Runtime.InteropServices.Marshal.StructureToPtr(
                    vertex, gpc_vertex, false);
                gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(vertex));

            }
            // The list entry is written only after its vertex buffer is filled, so the native side
            // sees both the count and the pointer.
            System.Runtime.InteropServices.Marshal.StructureToPtr(
                gpc_contour_vertices, gpc_contour, false);
            gpc_contour =
                (IntPtr)((long)gpc_contour + System.Runtime.InteropServices.Marshal.SizeOf(gpc_contour_vertices));

            return gpc_pol;
        }

        /// <summary>
        /// Same layout as the array overload, with the count fixed at 4 and the corners written in
        /// the order p1 to p4.
        /// </summary>
        public static LORDERIAClipperGPC.gpc_polygon PolygonTo_gpc_polygon(LORDERIAPointEx p1, LORDERIAPointEx p2, LORDERIAPointEx p3, LORDERIAPointEx p4)
        {
            LORDERIAClipperGPC.gpc_polygon gpc_pol = new gpc_polygon();
            gpc_pol.num_contours = 1;
            int[] hole = new int[] { 0 };
            gpc_pol.hole = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                System.Runtime.InteropServices.Marshal.SizeOf(hole[0]));
            System.Runtime.InteropServices.Marshal.Copy(
              hole, 0, gpc_pol.hole, 1);
            gpc_pol.contour = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                System.Runtime.InteropServices.Marshal.SizeOf(new gpc_vertex_list()));
            IntPtr gpc_contour = gpc_pol.contour;
            gpc_vertex_list gpc_contour_vertices = new gpc_vertex_list();
            gpc_contour_vertices.num_vertices = 4;
            gpc_contour_vertices.vertex = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
                4 * System.Runtime.InteropServices.Marshal.SizeOf(new gpc_vertex()));
            IntPtr gpc_vertex = gpc_contour_vertices.vertex;

            LORDERIAClipperGPC.gpc_vertex vertex1 = new gpc_vertex();
            vertex1.x = p1.X;
            vertex1.y = p1.Y;

            System.Runtime.InteropServices.Marshal.StructureToPtr(vertex1, gpc_vertex, false);
            gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(vertex1));

            LORDERIAClipperGPC.gpc_vertex vertex2 = new gpc_vertex();
            vertex2.x = p2.X;
            vertex2.y = p2.Y;

            System.Runtime.InteropServices.Marshal.StructureToPtr(vertex2, gpc_vertex, false);
            gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(vertex2));

            LORDERIAClipperGPC.gpc_vertex vertex3 = new gpc_vertex();
            vertex3.x = p3.X;
            vertex3.y = p3.Y;

            System.Runtime.InteropServices.Marshal.StructureToPtr(vertex3, gpc_vertex, false);
            gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(vertex3));

            LORDERIAClipperGPC.gpc_vertex vertex4 = new gpc_vertex();
            vertex4.x = p4.X;
            vertex4.y = p4.Y;

            System.Runtime.InteropServices.Marshal.StructureToPtr(vertex4, gpc_vertex, false);
            gpc_vertex = (IntPtr)((long)gpc_vertex + System.Runtime.InteropServices.Marshal.SizeOf(vertex4));

            System.Runtime.InteropServices.Marshal.StructureToPtr(
                gpc_contour_vertices, gpc_contour, false);
            gpc_contour =
                (IntPtr)((long)gpc_contour + System.Runtime.InteropServices.Marshal.SizeOf(gpc_contour_vertices));

            return gpc_pol;
        }

        /// <summary>
        /// A file that cannot be opened raises an IOException.
        /// </summary>
        public static LORDERIAClipperGPC.gpc_polygon ReadPolygon(string filename, bool readHoleFlags)
        {
            IntPtr fp = fopen(filename, "rb");
            if (fp == IntPtr.Zero)
                throw new System.IO.IOException("Cannot open " + filename);
            gpc_polygon polygon = new gpc_polygon();
            polygon = default(gpc_polygon);
            // The hole flag is passed to the native reader as 1 or 0.
            gpc_read_polygon(fp, readHoleFlags ? 1 : 0, ref polygon);
            // The returned polygon is allocated by the native library; release it with gpc_free_polygon.
            fclose(fp);
            return polygon;
        }

        /// <summary>
        /// Writes the running polygon without ending or freeing it.
        /// </summary>
        public static void SaveCurrentPolygon(string filename)
        {
            SavePolygon(filename, thickLinePoly);
        }

        public static void SavePolygon(string filename, gpc_polygon polygon)
        {
            IntPtr fp = fopen(filename, "wb");
            if (fp == IntPtr.Zero)
                throw new System.IO.IOException("Cannot open " + filename);
            // Hole flags are always written, as 1.
            gpc_write_polygon(fp, 1, ref polygon);
            fclose(fp);
        }

        /// <summary>
        /// The value is write-only and replaces the factory for every later conversion.
        /// </summary>
        public static IEntityCreate EtyCreate
        {
            set 
            {
                LORDERIAClipperGPC.iEtyCreate = value;
            }
        }

        /// <summary>
        /// While false, the next contour starts a new running polygon instead of being unioned in.
        /// </summary>
        static bool streamPolyActive = false;
        // True once thickLinePoly holds a union result allocated by the native library.
        static bool streamPolyNative = false;
        /// <summary>
        /// The running union, owned by this class and released only by EndPolygon or Clip.
        /// </summary>
        static LORDERIAClipperGPC.gpc_polygon thickLinePoly = new gpc_polygon();
    }
}

/*
 * Keeps an application-wide colour palette in static fields, and provides a fixed-size block
 * allocator over one shared byte array. Theme derives six colours from one base colour passed to
 * SetThemeColor. It copies them into long-lived SolidBrush objects, then raises ColorChanged so
 * listeners can repaint with the same brush instances. BlockManager hands out equal-sized slices
 * of its array by offset. It reuses freed offsets from a stack, or else advances a running index,
 * and fails once the array cannot fit another block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ExcelPlus
{
    class Theme
    {
        /// <summary>
        /// Raised with a null sender and null arguments after the palette has been recalculated;
        /// listeners read the new values from the static properties.
        /// </summary>
        public static event EventHandler ColorChanged;

        /// <summary>
        /// The brushes are built once here, before any theme colour is set, so they start with the
        /// default Color value; SetColor later changes only their Color, so a brush reference
        /// obtained earlier keeps showing the current palette.
        /// </summary>
        static Theme()
        {
            b_主色调 = new SolidBrush(c_主色调);
            b_深色调 = new SolidBrush(c_深色调);
            b_次色调 = new SolidBrush(c_次色调);
            b_浅色调 = new SolidBrush(c_浅色调);
            b_渐变色 = new SolidBrush(c_渐变色);
            b_A区 = new SolidBrush(c_A区);
            b_B区 = new SolidBrush(c_B区);
            bgBrush = new SolidBrush(Color.FromArgb(80, Color.White));
        }

        private static SolidBrush bgBrush;
        private static SolidBrush b_主色调;
        private static SolidBrush b_深色调;
        private static SolidBrush b_A区;
        private static SolidBrush b_B区;
        private static SolidBrush b_渐变色;
        private static SolidBrush b_次色调;
        private static SolidBrush b_浅色调;


        private static Color c_主色调;
        private static Color c_深色调;
        private static Color c_A区;
        private static Color c_B区;
        private static Color c_渐变色;
        private static Color c_次色调;
        private static Color c_浅色调;



        /// <summary>
        /// 主要用来工作区与列表控件的选中时的背景色，主要参数为半透明的白色
        /// </summary>
        public static SolidBrush SelectedBgBrush
        {
            get
            {
                return bgBrush;
            }
            set
            {
                bgBrush = value;
            }
        }
        public static SolidBrush B_深色调
        {
            get { return Theme.b_深色调; }
            set { Theme.b_深色调 = value; }
        }

        public static SolidBrush B_主色调
        {
            get { return Theme.b_主色调; }
            set { Theme.b_主色调 = value; }
        }

        public static SolidBrush B_B区
        {
            get { return Theme.b_B区; }
            set { Theme.b_B区 = value; }
        }

        public static SolidBrush B_A区
        {
            get { return Theme.b_A区; }
            set { Theme.b_A区 = value; }
        }

        public static SolidBrush B_渐变色
        {
            get { return Theme.b_渐变色; }
            set { Theme.b_渐变色 = value; }
        }

        public static SolidBrush B_浅色调
        {
            get { return Theme.b_浅色调; }
            set { Theme.b_浅色调 = value; }
        }

        public static SolidBrush B_次色调
        {
            get { return Theme.b_次色调; }
            set { Theme.b_次色调 = value; }
        }


        #region 色彩方面设置

        public static void SetThemeColor(Color c)
        {
            SetThemcolorValue(c);
        }
        public static void SetThemeColor(KnownColor c)
        {
            SetThemcolorValue(Color.FromKnownColor(c));
        }

        private static void SetThemcolorValue(Color value)
        {
            // Setting the same base colour again returns without recomputing and without raising
            // ColorChanged.
            if (c_主色调 == value) return;

            c_主色调 = value;
            // Derived colours and brushes are updated before the event fires, so handlers see the
            // whole new palette.
            SetColor();
            if (ColorChanged != null) ColorChanged(null, null);
        }



        /// <summary>
        /// Read-only: the base colour changes only through SetThemeColor, which also recomputes the
        /// derived colours.
        /// </summary>
        public static Color C_主色调
        {
            get { return Theme.c_主色调; }
        }

        public static Color C_深色调
        {
            get { return Theme.c_深色调; }
            set { Theme.c_深色调 = value; }
        }

        public static Color C_A区
        {
            get { return Theme.c_A区; }
            set { Theme.c_A区 = value; }
        }

        public static Color C_B区
        {
            get { return Theme.c_B区; }
            set { Theme.c_B区 = value; }
        }

        public static Color C_渐变色
        {
            get { return Theme.c_渐变色; }
            set { Theme.c_渐变色 = value; }
        }

        public static Color C_次色调
        {
            get { return Theme.c_次色调; }
            set { Theme.c_次色调 = value; }
        }

        public static Color C_浅色调
        {
            get { return Theme.c_浅色调; }
            set { Theme.c_浅色调 = value; }
        }     



        /// <summary>
        /// Derives every other colour as HSLColor offsets from the base colour, then pushes them into
        /// the brushes. Colours given through the C_ setters, or to brushes assigned through the B_
        /// setters, are overwritten on the next theme change. The C_ setters alone do not recolour
        /// the brushes.
        /// </summary>
        private static void SetColor()
        {
            HSLColor hsbColor = new HSLColor(c_主色调);
            c_深色调 = new HSLColor(hsbColor.Hue - 0.226607496931024m, hsbColor.Saturation - 0.000698080279232m, hsbColor.Brightness - 0.125490196078431m).ToRGB();
            c_A区 = new HSLColor(hsbColor.Hue - 1.10112359550499m, hsbColor.Saturation + 0.002781413612565m, hsbColor.Brightness + 0.249019607843137m).ToRGB();     
            c_B区 = new HSLColor(hsbColor.Hue - 0.351123595505982m, hsbColor.Saturation + 0.004619648906683m, hsbColor.Brightness + 0.174509803921569m).ToRGB();       
            c_渐变色 = new HSLColor(hsbColor.Hue - 1.170089112746980m, hsbColor.Saturation - 0.000727944676205m, hsbColor.Brightness + 0.007843137254902m).ToRGB();
            // Unlike the offset-based colours above, this keeps the base hue and saturation and
            // fixes brightness at 0.7.
            c_次色调 = new HSLColor(hsbColor.Hue, hsbColor.Saturation, (decimal)7 / 10).ToRGB();
            // Saturation is scaled to two thirds, e.g. 0.6 becomes 0.4, and brightness is fixed at
            // 0.9.
            c_浅色调 = new HSLColor(hsbColor.Hue, hsbColor.Saturation * (decimal)2 / 3, (decimal)9 / 10).ToRGB();
            b_主色调.Color = c_主色调;
            b_深色调.Color = c_深色调;
            b_次色调.Color = c_次色调;
            b_浅色调.Color = c_浅色调;
            b_渐变色.Color = c_渐变色;
            b_A区.Color = c_A区;
            b_B区.Color = c_B区;
            // Alpha 80 of 255 gives a mostly transparent white; this is reapplied on every theme
            // change, replacing any colour put on the selected-background brush.
            bgBrush.Color = Color.FromArgb(80, Color.White);
        }
        #endregion
    }


    #region BlockManager块状内存池 More

    /// <summary>
    /// 块状内存池：在一个大缓冲区上按固定大小分配内存块，
    /// 释放的内存块偏移压入栈中以便再次分配
    /// </summary>
    public class BlockManager
    {
        /// <summary>
        /// Capacity in bytes; allocation stops when the next block would pass this limit.
        /// </summary>
        int totalSize;
        byte[] bufferBlock;
        /// <summary>
        /// Offsets of returned blocks; being a stack, the most recently freed block is handed out
        /// first.
        /// </summary>
        Stack<int> freeIndexPool;
        /// <summary>
        /// Start of the never-allocated region; it only grows, so freed space is reused solely
        /// through freeIndexPool.
        /// </summary>
        int currentIndex;
        int blockSize;
        #region 属性
        /// <summary>
        /// BufferBlock and ReceiveBufferBlock read and write the same array; assigning a new one
        /// leaves totalSize and currentIndex unchanged.
        /// </summary>
        public byte[] BufferBlock
        {
            set { this.bufferBlock = value; }
            get { return this.bufferBlock; }
        }
        public byte[] ReceiveBufferBlock
        {
            set { this.bufferBlock = value; }
            get { return this.bufferBlock; }
        }
        #endregion

        public BlockManager(int totalSize, int blockSize)
        {
            this.totalSize = totalSize;
            //开始的下标为0
            this.currentIndex = 0;
            this.blockSize = blockSize;
            this.freeIndexPool = new Stack<int>();
            InitBuffer();
        }

        /// <summary>
        /// 初始化缓冲池
        /// </summary>
        void InitBuffer()
        {
            this.bufferBlock = new byte[this.totalSize];
        }

        /// <summary>
        /// 在buffer上分配一块
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool SetBuffer(System.Net.Sockets.SocketAsyncEventArgs args)
        {
            //先从可用栈堆中查看是否有block的偏移下标
            if (this.freeIndexPool.Count > 0)
            {
                // A freed offset takes priority over fresh space, so the unused region is consumed
                // only when nothing has been returned.
                args.SetBuffer(this.bufferBlock, this.freeIndexPool.Pop(), this.blockSize);
            }
            else
            {//如果可用栈中没有内存块
                // Example: totalSize 10 and blockSize 4 give blocks at 0 and 4; the third request
                // needs 8 + 4 = 12 > 10 and fails, leaving the last 2 bytes unused.
                if ((this.currentIndex + this.blockSize) > this.totalSize)
                {
                    //没有剩余空间可以分配
                    return false;
                }

                args.SetBuffer(this.bufferBlock, this.currentIndex, this.blockSize);
                this.currentIndex += this.blockSize;
            }
            return true;
        }

        /// <summary>
        /// 释放设置的buffer
        /// </summary>
        /// <param name="args"></param>
        public void FreeBuffer(System.Net.Sockets.SocketAsyncEventArgs args)
        {
            //将内存块的偏移压入栈，
            this.freeIndexPool.Push(args.Offset);
            //释放socketAsyncEventArgs占有的block
            args.SetBuffer(null, 0, 0);
        }

        /// <summary>
        /// 释放消息长度编码释放的头部量
        /// </summary>
        /// <param name="offset">内存块的偏移量</param>
        public void FreeMsgLengthBufferOffset(int offset)
        {
            // Pushes a bare offset without touching any SocketAsyncEventArgs, making that block
            // available to the next SetBuffer or GetBlock call.
            this.freeIndexPool.Push(offset);
        }
        /// <summary>
        /// 在目标数组中分配一块内存返回偏移量
        /// </summary>
        /// <returns></returns>
        public bool GetBlock(ref int offset)
        {
            // GetBlock and FreeBlock both lock the stack, so threads calling these two methods
            // cannot pop the same offset at once.
            lock (this.freeIndexPool)//进行同步锁，以保证线程安全
            {
                if (this.freeIndexPool.Count > 0)
                {
                    offset = this.freeIndexPool.Pop();
                }
                else
                {
                    if ((this.currentIndex + this.blockSize) > this.totalSize)
                    {
                        return false;
                    }
                    else
                    {
                        // The fresh offset is returned before advancing, so the block spans
                        // currentIndex through currentIndex + blockSize - 1.
                        offset = this.currentIndex;
                        //设置下一次应该分配的起始下标
                        this.currentIndex += this.blockSize;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// 释放指定偏移的内存块
        /// </summary>
        /// <param name="offset"></param>
        public void FreeBlock(int offset)
        {
            lock (this.freeIndexPool)//进行同步锁，以保证线程安全
            {//将内存块的偏移压入栈，
                // The offset is not checked against the buffer or the block grid; pushing the same
                // offset twice lets two later allocations receive it.
                this.freeIndexPool.Push(offset);
            }
        }
    }
    #endregion
}

/*
 * Describes one guide step shown by NewBieWindow: the highlight's size, position and shape,
 * optional hint text, the finger effect position, and a callback run after the step is tapped.
 */
namespace AssemblyCSharp
{
		public class NewBieVo
		{
				public  VoidCallback overCall;//回调函数
				public int w=0;//显示宽和高
				public int h=0;//显示宽和高
				public int x=0;//targetGO=null情况下为坐标，否则为相对targetGO的偏移
				public int y=0;//targetGO=null情况下为坐标，否则为相对targetGO的偏移
				public string desc ;//如果描述不等于null
				public int  shapeType =  0;//形状类型SHAPE_CIRLE = 0，SHAPE_RECT  = 1
				public int fingerX=0;
				public int fingerY=0;

				public NewBieVo ()
				{
						
				}
		}
}

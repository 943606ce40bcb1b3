/*
 * Lets the user pick a single .doc or .xls file in a dialog and reads the whole file into a byte
 * array if it is under the size limit. Otherwise it shows a message and returns null with an empty
 * file name.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace Controls.FileManage
{
    /// <summary>
    /// 公共类，提供常用静态方法，如：读取上传的文件
    /// </summary>
    public class ClassFileManage
    {
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <returns>返回byte数组，可以用以向数据库中保存或更新字段</returns>
        public static byte[] UpLoadFile(int maxSize,out string FileName)
        {
            #region 上传文件
            OpenFileDialog openFileDialog = new OpenFileDialog();//打开文件对话框
            try
            {
                openFileDialog.Filter = "Word文档(*.doc)|*.doc|Excel文档(*.xls)|*.xls";//过滤文件类型列表，有多个类型时可添加
                openFileDialog.Title = "选择文档";//打开文件对话框标题
                openFileDialog.Multiselect = false;//控制是否可以多选

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The limit is maxSize in KB and the test is strict: with maxSize 500, a file
                    // must be under 512000 bytes.
                    FileInfo fileInfo = new FileInfo(openFileDialog.FileName);//获取选择文件的信息
                    //返回文件名参数
                    FileName = openFileDialog.FileName;
                    //如果指定的文件小于最大值
                    if (fileInfo.Length < maxSize* 1024)
                    {
                        //打开文件
                        using (Stream stream = fileInfo.OpenRead())
                        {
                            //定义byte数组来保存文件内容
                            Byte[] byteFile = new Byte[stream.Length];
                            stream.Read(byteFile, 0, Convert.ToInt32(stream.Length));
                            return byteFile;
                        }

                    }
                    else
                    {
                        MessageBox.Show("文件太大，请压缩到" + maxSize + "KB以下！", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                }
            }
            catch (Exception e)
            {

                // Any exception while opening or reading is only shown to the user, and the method
                // then returns null below.
                MessageBox.Show(e.Message);
            }
            finally
            {
                openFileDialog.Dispose();//释放文件对话框
            }
            #endregion

            // Reached on cancel, oversize or error, so this also replaces the path assigned
            // earlier with an empty name.
            FileName = "";

            return null;
        }
    }

}

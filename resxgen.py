import sys
from xml.sax.saxutils import escape
HEAD='''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <assembly alias="System.Drawing" name="System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" />
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
  <assembly alias="mscorlib" name="mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
'''
TYPES={'Location':'System.Drawing.Point, System.Drawing','Size':'System.Drawing.Size, System.Drawing','ClientSize':'System.Drawing.Size, System.Drawing',
 'Anchor':'System.Windows.Forms.AnchorStyles, System.Windows.Forms','Dock':'System.Windows.Forms.DockStyle, System.Windows.Forms',
 'TabIndex':'System.Int32, mscorlib','Width':'System.Int32, mscorlib','Multiline':'System.Boolean, mscorlib','AutoSize':'System.Boolean, mscorlib',
 'TextAlign':'System.Drawing.ContentAlignment, System.Drawing','ImageAlign':'System.Drawing.ContentAlignment, System.Drawing',
 'TextImageRelation':'System.Windows.Forms.TextImageRelation, System.Windows.Forms','SizeMode':'System.Windows.Forms.PictureBoxSizeMode, System.Windows.Forms'}
def gen(path, spec):
    out=[HEAD]
    for name, props in spec:
        for k,v in props.items():
            if k in ('Text','HeaderText','ToolTipText'):
                out.append('  <data name="%s.%s" xml:space="preserve">\n    <value>%s</value>\n  </data>\n'%(name,k,escape(v)))
            else:
                out.append('  <data name="%s.%s" type="%s">\n    <value>%s</value>\n  </data>\n'%(name,k,TYPES[k],v))
    out.append('</root>\n')
    open(path,'w',encoding='utf-8').write(''.join(out))

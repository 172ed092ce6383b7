<?xml version="1.0"?>
<TemplateFileSingle xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <SizeX>30</SizeX>
  <SizeY>20</SizeY>
  <EditType>Editable</EditType>
  <BgElement>
    <Type>BgType_SingleColor</Type>
    <Layout>Horizontal</Layout>
    <BackColor>FFFFFFFF</BackColor>
    <BgPicture />
    <Opacity>100</Opacity>
    <WarnForPrint>NoWarning</WarnForPrint>
    <Items />
  </BgElement>
  <Elements>
    <PicInstance>
      <Left>0</Left>
      <Top>0</Top>
      <Width>0</Width>
      <Height>0</Height>
      <LeftReal>1.5</LeftReal>
      <TopReal>1.5</TopReal>
      <WidthReal>13</WidthReal>
      <HeightReal>8</HeightReal>
      <Rotate>0</Rotate>
      <Order>0</Order>
      <Mask />
      <Opacity>100</Opacity>
      <Effect />
      <BackColor>FFFFFFFF</BackColor>
      <EditType>Editable</EditType>
      <IsFoldTextElement>false</IsFoldTextElement>
      <FileName />
      <Actions />
      <Trim>NoTrim</Trim>
      <FrameName />
      <FrameBorder>0</FrameBorder>
      <FrameBorderColor>FFFFFFFF</FrameBorderColor>
      <FrameBorderAutoTrim>NoTrim</FrameBorderAutoTrim>
      <FrameMethod>None</FrameMethod>
      <WarnForPrint>NoWarning</WarnForPrint>
    </PicInstance>
    <PicInstance>
      <Left>0</Left>
      <Top>0</Top>
      <Width>0</Width>
      <Height>0</Height>
      <LeftReal>15.5</LeftReal>
      <TopReal>1.5</TopReal>
      <WidthReal>13</WidthReal>
      <HeightReal>8</HeightReal>
      <Rotate>0</Rotate>
      <Order>1</Order>
      <Mask />
      <Opacity>100</Opacity>
      <Effect />
      <BackColor>FFFFFFFF</BackColor>
      <EditType>Editable</EditType>
      <IsFoldTextElement>false</IsFoldTextElement>
      <FileName />
      <Actions />
      <Trim>NoTrim</Trim>
      <FrameName />
      <FrameBorder>0</FrameBorder>
      <FrameBorderColor>FFFFFFFF</FrameBorderColor>
      <FrameBorderAutoTrim>NoTrim</FrameBorderAutoTrim>
      <FrameMethod>None</FrameMethod>
      <WarnForPrint>NoWarning</WarnForPrint>
    </PicInstance>
    <PicInstance>
      <Left>0</Left>
      <Top>0</Top>
      <Width>0</Width>
      <Height>0</Height>
      <LeftReal>1.5</LeftReal>
      <TopReal>10.5</TopReal>
      <WidthReal>13</WidthReal>
      <HeightReal>8</HeightReal>
      <Rotate>0</Rotate>
      <Order>2</Order>
      <Mask />
      <Opacity>100</Opacity>
      <Effect />
      <BackColor>FFFFFFFF</BackColor>
      <EditType>Editable</EditType>
      <IsFoldTextElement>false</IsFoldTextElement>
      <FileName />
      <Actions />
      <Trim>NoTrim</Trim>
      <FrameName />
      <FrameBorder>0</FrameBorder>
      <FrameBorderColor>FFFFFFFF</FrameBorderColor>
      <FrameBorderAutoTrim>NoTrim</FrameBorderAutoTrim>
      <FrameMethod>None</FrameMethod>
      <WarnForPrint>NoWarning</WarnForPrint>
    </PicInstance>
    <PicInstance>
      <Left>0</Left>
      <Top>0</Top>
      <Width>0</Width>
      <Height>0</Height>
      <LeftReal>15.5</LeftReal>
      <TopReal>10.5</TopReal>
      <WidthReal>13</WidthReal>
      <HeightReal>8</HeightReal>
      <Rotate>0</Rotate>
      <Order>3</Order>
      <Mask />
      <Opacity>100</Opacity>
      <Effect />
      <BackColor>FFFFFFFF</BackColor>
      <EditType>Editable</EditType>
      <IsFoldTextElement>false</IsFoldTextElement>
      <FileName />
      <Actions />
      <Trim>NoTrim</Trim>
      <FrameName />
      <FrameBorder>0</FrameBorder>
      <FrameBorderColor>FFFFFFFF</FrameBorderColor>
      <FrameBorderAutoTrim>NoTrim</FrameBorderAutoTrim>
      <FrameMethod>None</FrameMethod>
      <WarnForPrint>NoWarning</WarnForPrint>
    </PicInstance>
  </Elements>
  <TemplateType>Prototype</TemplateType>
</TemplateFileSingle>